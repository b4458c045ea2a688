/*
 * Label whose appearance is defined in its paired XAML, loaded on construction.
 */
namespace VeldeLia.Mobile.Components.ParametersPageComponents;

public partial class LabelSubtitleParametersPage : Label
{
	public LabelSubtitleParametersPage()
	{
		InitializeComponent();
	}
}
