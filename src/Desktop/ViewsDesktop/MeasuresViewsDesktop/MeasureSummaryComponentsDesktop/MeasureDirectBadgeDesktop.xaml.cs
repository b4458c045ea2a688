/*
 * Code-behind for a XAML-defined frame; the constructor loads its markup and children.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class MeasureDirectBadgeDesktop : Frame
{
    public MeasureDirectBadgeDesktop()
    {
        InitializeComponent();
    }
}
