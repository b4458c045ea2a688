/*
 * Shows one measure's details by binding the page to a view model built from that measure. Closing
 * pops the page off the shell navigation stack, deleting hands the measure to the shared delete
 * dialog, and sending uploads it through the shared web service before the view model refreshes
 * its web area.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels.VeldeLiaMeasuresPagesViewModels;
using VeldeLia.Services;
using System.Resources;

namespace VeldeLia.Mobile.Pages.MeasuresPages.VeldeLiaMeasuresPages;

public partial class VeldeLiaMeasureDetailPage : GradientContentPage
{
    private readonly VeldeLiaMeasure _actualMeasure;
    private readonly VeldeLiaMeasureDetailPageViewModel _detailPageViewModel;

    public VeldeLiaMeasureDetailPage(VeldeLiaMeasure measure)
    {
        InitializeComponent();
        _actualMeasure = measure;
        _detailPageViewModel = new VeldeLiaMeasureDetailPageViewModel(measure);
        BindingContext = _detailPageViewModel;
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        // The pop is not awaited, so the handler returns before navigation finishes.
        Shell.Current.Navigation.PopAsync();
    }

    private void DeleteButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogueViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private async void SendToVallatraWeb(object sender, EventArgs e)
    {
        await VallatraWebService.Instance.SendMeasureToVallatraWeb(_actualMeasure);
        // Runs only after the awaited upload completes without throwing.
        _detailPageViewModel.UpdateVallatraWebArea();
    }
}
