/*
 * Shows one serial OpenRadiation measure as a page that the main page view model swaps in and out.
 * The constructor wraps the measure in a detail view model used as binding context. Upload goes
 * through that view model and deletion through a shared dialog singleton. Back and close both
 * refresh the shared measures list, then replace the main view with a fresh measures page.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureDetailComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;

public partial class CosmicOnAirDetailPageDesktop : ContentView
{
    private readonly CosmicOnAirDetailPageViewModelDesktop _detailPageViewModel;
    /// <summary>
    /// Kept so the delete dialog receives the same measure object the view model was built from.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _actualMeasure;

    public CosmicOnAirDetailPageDesktop(OpenRadiationSerialMeasure measure)
    {
        _actualMeasure = measure;
        InitializeComponent();
        _detailPageViewModel = new CosmicOnAirDetailPageViewModelDesktop(measure);
        // Set after InitializeComponent, so the XAML bindings resolve against this view model.
        BindingContext = _detailPageViewModel;
    }

    void BackButton_Clicked(System.Object sender, Microsoft.Maui.Controls.TappedEventArgs e)
    {
        MeasuresPageViewModelDesktop.Instance.GetMeasures();
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }

    private async void SendToOpenRadiationButton_OnClicked(object sender, EventArgs e)
    {
        await _detailPageViewModel.SendMeasureToOpenRadiation();
    }

    private void DeleteButton_OnClicked(object sender, EventArgs e)
    {
        DeleteDialogViewModelDesktop.Instance.OpenDialog(_actualMeasure);
    }

    private void CloseButton_OnClicked(object sender, EventArgs e)
    {
        // Same steps as the back button: refresh the shared list first, then navigate away.
        MeasuresPageViewModelDesktop.Instance.GetMeasures();
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }
}
