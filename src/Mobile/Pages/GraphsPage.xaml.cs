/*
 * Sets up the graphs page on the shared GraphsPageViewModel instance, loading its data and then
 * setting the no-data message and each graph's visibility. The information button opens a separate
 * information page.
 */
using System;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.Components.GraphsPageComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Buttons;

namespace VeldeLia.Mobile.Pages;

/// <summary>
/// Affichage Page Graphes
/// </summary>
public partial class GraphsPage: GradientContentPage
{
    /// <summary>
    /// Constructor GraphsPage
    /// </summary>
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
        // Once the stack holds two or more pages, a tap does nothing, so repeated taps cannot
        // stack several information pages. The push is not awaited.
        if (Navigation.NavigationStack.Count < 2)
            Shell.Current.Navigation.PushAsync(new GraphsInformationPage());
    }
}
