/*
 * Code-behind for a Frame whose constructor only loads its XAML-declared layout.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class OpenRadiationMeasureBadgeDesktop : Frame
{
    public OpenRadiationMeasureBadgeDesktop()
    {
        InitializeComponent();
    }
}
