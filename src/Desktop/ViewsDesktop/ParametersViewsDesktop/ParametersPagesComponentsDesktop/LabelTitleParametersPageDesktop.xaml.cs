/*
 * Label subclass whose constructor only calls InitializeComponent, so its text and style come
 * entirely from the paired XAML markup.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;

public partial class LabelTitleParametersPageDesktop : Label
{
    public LabelTitleParametersPageDesktop()
    {
		InitializeComponent();
	}
}
