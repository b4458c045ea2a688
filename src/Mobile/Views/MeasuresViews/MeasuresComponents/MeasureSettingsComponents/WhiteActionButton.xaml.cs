/*
 * Button subclass whose look is declared in its companion XAML.
 */
namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSettingsComponents;

public partial class WhiteActionButton : Button
{
	public WhiteActionButton()
	{
		// Without this call the XAML-declared properties are never applied.
		InitializeComponent();
	}
}
