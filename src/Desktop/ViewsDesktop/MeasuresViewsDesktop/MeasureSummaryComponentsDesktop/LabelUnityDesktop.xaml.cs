/*
 * Code-behind for a XAML-defined label, whose markup loads on construction.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

public partial class LabelUnityDesktop : Label
{
	public LabelUnityDesktop()
	{
		InitializeComponent();
	}
}
