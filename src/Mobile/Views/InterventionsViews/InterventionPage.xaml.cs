/*
 * Builds the page's XAML-defined layout and binds it to the view model from
 * InterventionPageViewModel.Instance.
 */
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Views.InterventionsViews;

public partial class InterventionPage : GradientContentPage
{
	public InterventionPage()
	{
		InitializeComponent();
		// XAML bindings on this page resolve against this object.
		BindingContext = InterventionPageViewModel.Instance;
	}
}
