/*
 * Shows the graphs screen, bound to the shared GraphsPageViewModel instance. The constructor loads
 * the data to show and sets which graphs and no-data message are visible; the information button
 * opens a separate information page.
 */
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Mobile.Views.GraphsViews.GraphsPageComponents;
using VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
using Syncfusion.Maui.Buttons;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.GraphsViews;
public partial class GraphsPage : GradientContentPage
{
    public GraphsPage()
    {
        InitializeComponent();

        BindingContext = GraphsPageViewModel.Instance;
        GraphsPageViewModel.Instance.InitDataToShow();
        GraphsPageViewModel.Instance.SetNoDataGraphMessageVisibility();
        GraphsPageViewModel.Instance.SetRealTimeCountRateGraphVisibility();
        GraphsPageViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
        GraphsPageViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();
    }

    private void InformationButton_OnClicked(object sender, EventArgs e)
    {
        // Pushes only while this page's navigation stack holds fewer than two pages, so further
        // taps after a page has been pushed add no second copy.
        if (Navigation.NavigationStack.Count < 2)
        {
            Shell.Current.Navigation.PushAsync(new GraphsInformationPage());
        }
    }
}
