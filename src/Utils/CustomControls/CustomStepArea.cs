using Syncfusion.Maui.Charts;

namespace VeldeLia.Utils.CustomControls;

/// <summary>
/// Step area series drawing the dose rate of each OpenRadiation sub-measure.
/// </summary>
public class CustomStepArea : StepAreaSeries
{
}
