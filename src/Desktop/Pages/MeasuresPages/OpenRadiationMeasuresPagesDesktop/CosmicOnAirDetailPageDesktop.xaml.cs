/*
 * Code-behind for a page showing one OpenRadiation serial measure: the constructor keeps the
 * measure and binds a view model built from it, and the handlers send it, open the shared delete
 * dialog for it, or go back to the measures list.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;
using VeldeLia.Resources.Strings;


namespace VeldeLia.Desktop.Pages.MeasuresPages.OpenRadiationMeasuresPagesDesktop;

// MEASURE DETAILS PAGE OPEN RADIATION

public partial class CosmicOnAirDetailPageDesktop
{
    private readonly CosmicOnAirDetailPageDesktopViewModel _detailPageViewModel;
    /// <summary>
    /// Kept so the delete dialog gets the same measure object the view model was built from.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _actualMeasure;

    public CosmicOnAirDetailPageDesktop(OpenRadiationSerialMeasure measure)
    {
        _actualMeasure = measure;

        InitializeComponent();

        _detailPageViewModel = new CosmicOnAirDetailPageDesktopViewModel(measure);
        BindingContext = _detailPageViewModel;
    }

    #region Evenements

    private void BackButton_Clicked(object sender, TappedEventArgs e)
    {
        // The shared list view model gets GetMeasures(0) before the main view is swapped to a new
        // list page.
        MeasuresPageDesktopViewModel.Instance.GetMeasures(0);
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }

    private async void SendToOpenRadiationButton_OnClicked(object sender, EventArgs e)
    {
        // This handler is async void because of the event signature.
        await _detailPageViewModel.SendMeasureToOpenRadiation();
    }

    private void DeleteButton_OnClicked(object sender, EventArgs e)
    {
        DeleteDialogDesktopViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private void CloseButton_OnClicked(object sender, EventArgs e)
    {
        // Same steps as the back button.
        MeasuresPageDesktopViewModel.Instance.GetMeasures(0);
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }

    #endregion
}
