/*
 * Code-behind for a XAML-defined label, built from markup at construction.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class LabelSubtitleDesktop : Label
{
	public LabelSubtitleDesktop()
	{
		InitializeComponent();
	}
}
