using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureSummaryComponentsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;

/// <summary>
/// Summary page for a completed open-radiation measurement (desktop).
/// Displays measurement results, tag input, and environment selectors
/// before the user saves the measurement.
/// </summary>
public partial class OpenRadiationSummaryPageDesktop : ContentView
{
    private readonly OpenRadiationSerialMeasure _measureActual;
    private readonly OpenRadiationSummaryPageViewModelDesktop _pageViewModel;
    
    public OpenRadiationSummaryPageDesktop(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        // The layout creates its bindings before BindingContext is assigned below; they resolve
        // only once the view model is set.
        InitializeComponent();

        _pageViewModel = new OpenRadiationSummaryPageViewModelDesktop(measure, listOfMeasures);
        // Kept so the back and close handlers can read the measure's Duration directly.
        _measureActual = measure;
        BindingContext = _pageViewModel;

    }
    
    /// <summary>
    /// Back button: if the measure lasted more than 600, show a cancel-measure dialog;
    /// otherwise navigate back to the measures menu.
    /// </summary>
    private void BackButton_Clicked(object sender, TappedEventArgs e)
    {
        // Close applies the same 600 threshold; change both together.
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogViewModelDesktop.Instance.OpenDialog();
        }
        else
        {
            MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
        }
    }
    
    /// <summary>
    /// Adds the tag entered in the Editor field.
    /// </summary>
    private void AddTagButton_OnClicked(object sender, EventArgs e)
    {
        // AddTag takes no argument: the text comes from view-model state, which the tags entry
        // fills through its TagsEntryValue binding.
        _pageViewModel.AddTag();
    }

    /// <summary>
    /// Close button: if the measure lasted more than 600, show a cancel-measure dialog;
    /// otherwise navigate back to the measures menu.
    /// </summary>
    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogViewModelDesktop.Instance.OpenDialog();
        }
        else
        {
            MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
        }
    }
    
    /// <summary>
    /// Asks the view model to verify and save the measure.
    /// </summary>
    private async void SaveMeasure_OnClicked(object sender, EventArgs e)
    {
        await _pageViewModel.VerifySaveMeasure(_pageViewModel);
    }
    
    private void ButtonRain_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectRainButton();
    }

    private void ButtonNoRain_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectNoRainButton();
    }

    private void ButtonAtOneMeter_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectAtOneMeterButton();
    }

    private void ButtonOnGround_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectOnGroundButton();
    }

    private void OnRoadButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectOnRoadButton();
    }

    private void InsideButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectInsideButton();
    }

    private void CityButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectCityButton();
    }

    private void CountryButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectCountryButton();
    }
    
    /// <summary>
    /// The ground and not-save options exclude each other: checking one clears the other's
    /// view-model flag. Unchecking does nothing, so both may end up unchecked.
    /// </summary>
    private void GroundCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
    }

    /// <summary>
    /// Mirror of the ground handler; keep the two in step.
    /// </summary>
    private void NotSaveCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
            _pageViewModel.IsCheckedSaveGroundDoseCheckbox = false;
    }
}
