/*
 * Shows a summary of one measure through a view model built from that measure, letting the user
 * pick a picture, save, or close. Saving requires a title that is not blank. Closing asks for
 * confirmation when the measure's duration exceeds 600 and otherwise returns straight to the
 * measures page.
 */
using Microsoft.Maui.Controls.Shapes;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Datas.Measures;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Pages.MeasuresPages.VeldeLiaMeasuresPages;

public partial class VeldeLiaMeasureSummaryPageDesktop : ContentView
{
    private readonly MeasureSummaryPageDesktopViewModel _pageDesktopViewModel;
    /// <summary>
    /// Kept only to read Duration when closing.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;
    
    
    public VeldeLiaMeasureSummaryPageDesktop(VeldeLiaMeasure measure)
    {
        InitializeComponent(); 
        
        _pageDesktopViewModel = new MeasureSummaryPageDesktopViewModel(measure);
        _measureActual = measure;
        
        BindingContext = _pageDesktopViewModel;
    }
    
    
    private async void SelectPictureButton_Clicked(object sender, EventArgs e)
    {
        await _pageDesktopViewModel.SelectPicture();
    }
    
    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        // Strictly greater: a duration of exactly 600 skips the dialog.
        if (_measureActual.Duration > 600)
        {
            MeasureSummaryPageComponentsDesktopViewModel.CancelMeasureDialogDesktopViewModel.Instance.OpenDialog();
        }
        else
        {
            MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
        }
    }
    
    private void SaveMeasure_OnClicked(object sender, EventArgs e)
    {
        // A title of only spaces is rejected, since IsNullOrWhiteSpace also covers null and empty.
        if (string.IsNullOrEmpty(_pageDesktopViewModel.MeasureTitle) || string.IsNullOrWhiteSpace(_pageDesktopViewModel.MeasureTitle))
        {
            _pageDesktopViewModel.SetErrorOnEntry();
            // Brings the title entry into view so the error is visible.
            scrollView.ScrollToAsync(PageTitle, ScrollToPosition.Start, true);
            return;
        }

        _pageDesktopViewModel.SaveMeasure();
    }
}
