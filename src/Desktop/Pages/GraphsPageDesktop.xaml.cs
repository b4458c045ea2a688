/*
 * Shows graphs bound to the shared view model singleton, which the constructor asks to load data
 * and then set the visibility of each graph and the no-data message.
 */
using VeldeLia.Desktop.Components.GlobalComponents;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Pages;

public partial class GraphsPageDesktop : ContentView
{
	public GraphsPageDesktop()
	{
		InitializeComponent();
		BindingContext = GraphsPageDesktopViewModel.Instance;
		GraphsPageDesktopViewModel.Instance.InitDataToShow();
		GraphsPageDesktopViewModel.Instance.SetRealTimeCountRateGraphVisibility();
		GraphsPageDesktopViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
		GraphsPageDesktopViewModel.Instance.SetNoDataGraphMessageVisibility();
		GraphsPageDesktopViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();
	}

	private void InformationButton_OnClicked(object sender, EventArgs e)
    {
        // Replaces the main desktop page's shown view, so the information page takes the place of
        // this graphs view.
        MainPageDesktopViewModel.Instance.View = new GraphsInformationPageDesktop();
    }
}
