/*
 * Code-behind for a Syncfusion SfButton whose constructor only loads the layout declared in its
 * XAML.
 */
using Syncfusion.Maui.Buttons;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class OpenRadiationEnvironmentButtonDesktop : SfButton
{
    public OpenRadiationEnvironmentButtonDesktop()
    {
        InitializeComponent();
    }
}
