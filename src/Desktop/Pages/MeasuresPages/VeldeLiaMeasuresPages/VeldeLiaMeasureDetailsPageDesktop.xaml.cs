/*
 * Displays one measure's details through a view model built from that measure, and wires buttons
 * to return to the measures list, open the shared delete dialog, or send the measure to the web
 * service.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Services;
using System;

namespace VeldeLia.Desktop.Pages.MeasuresPages.VeldeLiaMeasuresPages;

public partial class VeldeLiaMeasureDetailsPageDesktop : ContentView
{
    readonly VeldeLiaMeasure _actualMeasure;
    readonly MeasureDetailsDesktopPageViewModel _detailDesktopPageViewModel;

    public VeldeLiaMeasureDetailsPageDesktop(VeldeLiaMeasure measure)
    {
        InitializeComponent();

        _actualMeasure = measure;

        _detailDesktopPageViewModel = new(measure);
        // Markup bindings in this view resolve against this view model.
        BindingContext = _detailDesktopPageViewModel;
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }

    private void DeleteButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogDesktopViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private async void SendToVallatraWeb(object sender, EventArgs e)
    {
        await VallatraWebService.Instance.SendMeasureToVallatraWeb(_actualMeasure);
        // Runs only after the awaited send finishes without throwing, so the refreshed area
        // reflects the completed send.
        _detailDesktopPageViewModel.UpdateVallatraWebArea();
    }
}
