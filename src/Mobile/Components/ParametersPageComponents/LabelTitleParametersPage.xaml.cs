/*
 * Label whose appearance comes from its paired XAML, applied by InitializeComponent.
 */
namespace VeldeLia.Mobile.Components.ParametersPageComponents;

public partial class LabelTitleParametersPage : Label
{
	public LabelTitleParametersPage()
	{
		InitializeComponent();
	}
}
