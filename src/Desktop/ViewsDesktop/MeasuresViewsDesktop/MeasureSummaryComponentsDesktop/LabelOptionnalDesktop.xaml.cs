/*
 * Code-behind for a XAML-defined label; the constructor applies its markup.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class LabelOptionnalDesktop : Label
{
	public LabelOptionnalDesktop()
	{
		InitializeComponent();
	}
}
