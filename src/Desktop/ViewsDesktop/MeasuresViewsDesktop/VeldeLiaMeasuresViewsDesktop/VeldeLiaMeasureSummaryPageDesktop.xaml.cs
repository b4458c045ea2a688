/*
 * Shows a summary of one measure and routes its buttons to a page view model built from that
 * measure. Picture selection and saving are handed to the view model; closing depends on the
 * measure's duration.
 */
namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.VeldeLiaMeasuresViewsDesktop;

using VeldeLia.Datas.Measures;
using ViewModelsDesktop.PagesViewModelsDesktop;
using ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureSummaryComponentsViewModelsDesktop;

public partial class VeldeLiaMeasureSummaryPageDesktop : ContentView
{
    private readonly VeldeLiaMeasure _measureActual;
    private readonly MeasureSummaryPageViewModelDesktop _pageViewModelDesktop;
    
    public VeldeLiaMeasureSummaryPageDesktop(VeldeLiaMeasure measure)
    {
        InitializeComponent();
        _pageViewModelDesktop = new MeasureSummaryPageViewModelDesktop(measure);
        _measureActual = measure;
        // Set after InitializeComponent so the XAML bindings resolve against the view model.
        BindingContext = _pageViewModelDesktop;
    }

    private async void SelectPictureButton_Clicked(object sender, EventArgs e)
    {
        await _pageViewModelDesktop.SelectPicture();
    }

    /// <summary>
    /// Close the measure summary page
    /// </summary>
    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        // A duration of 600 or less goes straight back to the measures page; 601 opens the cancel
        // dialog instead.
        if (_measureActual.Duration <= 600)
            MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
        else
            CancelMeasureDialogViewModelDesktop.Instance.OpenDialog();
    }
    
    /// <summary>
    /// Saving current measure form
    /// </summary>
    private void SaveMeasure_OnClicked(object sender, EventArgs e)
    {
        // IsNullOrWhiteSpace alone would also reject null, empty and "   ".
        if (string.IsNullOrEmpty(_pageViewModelDesktop.MeasureTitle) || string.IsNullOrWhiteSpace(_pageViewModelDesktop.MeasureTitle))
        {
            _pageViewModelDesktop.SetErrorOnEntry();
            // Not awaited, so the handler returns while the scroll still runs.
            scrollView.ScrollToAsync(PageTitle, ScrollToPosition.Start, true);
        }
        else
        {
            // Reached only with a non-blank title.
            _pageViewModelDesktop.SaveMeasure();
        }
    }
} 
