/*
 * Drives the desktop summary page for an OpenRadiation serial measure through a view model built
 * from the measure and its list of individual measures. Tag, save and type-selection handlers pass
 * straight to that view model. Back and close either open the cancel dialog or return to the
 * measures page by swapping the main view, depending on the measure's duration. The three dose
 * checkboxes act as a radio group by clearing the other two flags in the view model.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsDesktopViewModel;
using VeldeLia.Desktop.ViewModels.PagesViewModels;

namespace VeldeLia.Desktop.Pages.MeasuresPages.OpenRadiationMeasuresPagesDesktop;

public partial class OpenRadiationSummaryPageDesktop : ContentView
{
    private readonly OpenRadiationSummaryPageDesktopViewModel _pageViewModel;
    /// <summary>
    /// Kept only so the back and close handlers can read Duration.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;
    
    public OpenRadiationSummaryPageDesktop(OpenRadiationSerialMeasure measure,ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        InitializeComponent();
        // Built after InitializeComponent and before BindingContext is set, so the bindings
        // resolve against a ready view model.
        _pageViewModel=new OpenRadiationSummaryPageDesktopViewModel(measure,listOfMeasures);
        _measureActual = measure;
        
        BindingContext = _pageViewModel;
    }
    
    private void BackButton_Clicked(object sender, TappedEventArgs e)
    {
        // A Duration above 600 routes through the cancel dialog instead of leaving directly;
        // exactly 600 still navigates straight to a new MeasuresPageDesktop.
        if (_measureActual.Duration > 600)
            CancelMeasureDialogDesktopViewModel.Instance.OpenDialog();
        else
            MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
        
    }

    private void AddTagButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.AddTag();
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        // Same rule as the back button, but this one receives EventArgs rather than
        // TappedEventArgs.
        if (_measureActual.Duration > 600)
            CancelMeasureDialogDesktopViewModel.Instance.OpenDialog();
        else
            MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }

    private async void SaveMeasure_OnClicked(object sender, EventArgs e)
    {
        // The view model is passed itself as the argument; async void is used because event
        // handlers must return void.
        await _pageViewModel.VerifySaveMeasure(_pageViewModel);
    }

    //TYPE MEAS BUTTONS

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

    private void ProfessionalCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Only checking clears the other two; unchecking changes nothing, so all three can end up
        // false.
        if (((CheckBox)sender).IsChecked)
        {
            _pageViewModel.IsCheckedSaveOtherDoseCheckbox = false;
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    private void OtherCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
        {
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    private void NotSaveCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
        {
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;
            _pageViewModel.IsCheckedSaveOtherDoseCheckbox = false;
        }
    }
}
