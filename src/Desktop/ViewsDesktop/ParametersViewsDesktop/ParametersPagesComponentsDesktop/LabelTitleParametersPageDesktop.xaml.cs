using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;
using VeldeLia.Mobile.GlobalComponents.BottomBar;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;

public partial class LabelTitleParametersPageDesktop : Label
{
    public LabelTitleParametersPageDesktop()
    {
		InitializeComponent();
	}
}
