/*
 * Code-behind for a XAML-defined label; the constructor loads its markup.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class LabelTitleDesktop : Label
{
	public LabelTitleDesktop()
	{
		InitializeComponent();
	}
}
