/*
 * Button subclass whose appearance comes from its paired XAML.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSettingsComponents;

public partial class ResetActionButton : Button
{
	public ResetActionButton()
	{
		// Applies that XAML; without this call the styling is lost.
		InitializeComponent();
	}
}
