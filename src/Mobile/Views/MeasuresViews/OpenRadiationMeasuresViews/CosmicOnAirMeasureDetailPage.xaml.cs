/*
 * Shows one serial measure on its own page, backed by a view model built from that measure and set
 * as the binding context. The page's buttons close the page after asking the shared measure list
 * to reload, open the shared delete dialog for this measure, or hand sending off to the view
 * model.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureDetailPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;

public partial class CosmicOnAirMeasureDetailPage : GradientContentPage
{
    private readonly CosmicOnAirMeasureDetailPageViewModel _detailPageViewModel;
    /// <summary>
    /// Kept so the delete handler can give the dialog the measure itself.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _actualMeasure;
    
    public CosmicOnAirMeasureDetailPage(OpenRadiationSerialMeasure measure)
    {
        _actualMeasure = measure;
        InitializeComponent();
        _detailPageViewModel = new CosmicOnAirMeasureDetailPageViewModel(measure);
        BindingContext = _detailPageViewModel;
    }
    
    private void CloseButton_OnClicked(object? sender, EventArgs e)
    {
        // Asks the shared list to reload before popping, so the page below shows current data.
        MeasurePageViewModel.Instance.GetMeasures(0d);
        Shell.Current.Navigation.PopAsync();
    }
    
    private void DeleteButton_OnClicked(object? sender, EventArgs e)
    {
        // The shared dialog handles the delete; this page only passes the measure.
        DeleteDialogueViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private async void SendToOpenRadiationButton_OnClicked(object? sender, EventArgs e)
    {
        await _detailPageViewModel.SendMeasureToOpenRadiation();
    }
}
