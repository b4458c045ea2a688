/*
 * Code-behind for a page showing one measure: it builds a view model from the measure and binds
 * it. The buttons hand the measure to a shared delete dialog, send it through the view model, or
 * return by swapping the main page view for a new measures page.
 */
namespace VeldeLia.Desktop.Pages.MeasuresPages.OpenRadiationMeasuresPagesDesktop;

using ViewModels.ComponentsViewModels.MeasureDetailPageComponentsViewModels;
using ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;
using Datas.Measures;
using ViewModels.PagesViewModels;

public partial class OpenRadiationDetailPageDesktop
{
    private readonly OpenRadiationDetailPageDesktopViewModel _detailPageViewModel;
    private readonly OpenRadiationSerialMeasure _actualMeasure;

    public OpenRadiationDetailPageDesktop(OpenRadiationSerialMeasure measure)
    {
        // Kept apart from the view model because the delete dialog takes the measure itself.
        _actualMeasure = measure;
        InitializeComponent();
        _detailPageViewModel = new OpenRadiationDetailPageDesktopViewModel(measure);
        BindingContext = _detailPageViewModel;
    }

    private void DeleteButton_Clicked(object sender, EventArgs e)
    {
        DeleteDialogDesktopViewModel.Instance.OpenDialog(_actualMeasure);
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        // Close and back both build a fresh measures page rather than reusing an earlier one.
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }

    private void BackButton_Clicked(object sender, TappedEventArgs e)
    {
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }

    private async void SendToOpenRadiationButton_OnClicked(object sender, EventArgs e)
    {
        await _detailPageViewModel.SendMeasureToOpenRadiation();
    }
}
