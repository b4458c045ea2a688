/*
 * Displays one serial measure through a view model built from it and set as the binding context;
 * the buttons refresh the shared measure list and leave the page, open the shared delete dialog
 * for this measure, or send it to OpenRadiation.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesViewModels;

namespace VeldeLia.Mobile.Pages.MeasuresPages.OpenRadiationMeasuresPages;

public partial class CosmicOnAirMeasureDetailPage : GradientContentPage
{
    private readonly CosmicOnAirMeasureDetailPageViewModel _detailPageViewModel;
    /// <summary>
    /// Kept so the delete dialog receives the same measure object the view model was built from.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _actualMeasure;
    public CosmicOnAirMeasureDetailPage(OpenRadiationSerialMeasure measure)
    {
        _actualMeasure = measure;

        InitializeComponent();
        _detailPageViewModel = new(measure);
        BindingContext = _detailPageViewModel;
    }

    private void CloseButton_OnClicked(object? sender, EventArgs e)
    {
        // Reloads measures on the shared measure page view model before popping back to the
        // previous page.
        MeasurePageViewModel.Instance.GetMeasures();
        Shell.Current.Navigation.PopAsync();
    }

    private void DeleteButton_OnClicked(object? sender, EventArgs e)
    {
        DeleteDialogueViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private async void SendToOpenRadiationButton_OnClicked(object? sender, EventArgs e)
    {
        // Awaited so that any exception from sending surfaces in this async void handler.
        await _detailPageViewModel.SendMeasureToOpenRadiation();
    }
}
