/*
 * Code-behind for a Syncfusion SfButton subclass, with no logic here; its constructor only loads
 * the paired XAML markup.
 */
using Syncfusion.Maui.Buttons;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

public partial class OpenRadiationEnvironmentButton : SfButton
{
    public OpenRadiationEnvironmentButton()
    {
        InitializeComponent();
    }
}
