/*
 * Code-behind for a XAML-defined label, whose constructor loads the markup.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class LabelLittleDatasDesktop : Label
{
    public LabelLittleDatasDesktop()
    {
        InitializeComponent();
    }
}
