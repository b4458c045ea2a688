/*
 * Shows the summary of a cosmic on-air serial measure. The constructor wraps the measure and the
 * measure list in a view model and makes it the binding context, and the button handlers forward
 * to that view model. Back and close return to the measures page unless the measure's duration
 * exceeds 600, in which case they open the shared cancel dialog instead. The two checkboxes
 * exclude each other.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureSummaryComponentsViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;

public partial class CosmicOnAirSummaryPageDesktop : ContentView
{
    private readonly OpenRadiationSerialMeasure _measureActual;
    private readonly CosmicOnAirSummaryPageViewModelDesktop _pageViewModel;
    
    public CosmicOnAirSummaryPageDesktop(OpenRadiationSerialMeasure measure, 
        ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        // The XAML elements are built first, then the binding context is set, so their bindings
        // resolve against the view model.
        InitializeComponent();
        
        _pageViewModel = new CosmicOnAirSummaryPageViewModelDesktop(measure, listOfMeasures);
        _measureActual = measure;
        BindingContext = _pageViewModel;
    }

    private void BackButton_Clicked(object sender, TappedEventArgs e)
    {
        // The comparison is strict: a duration of 601 opens the dialog and returns early, while
        // 600 navigates away.
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogViewModelDesktop.Instance.OpenDialog();
            return;
        }

        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogViewModelDesktop.Instance.OpenDialog();
            return;
        }

        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop() ;
    }

    private async void SaveMeasure_OnClicked(object sender, EventArgs e)
    {
        // The event signature forces async void, so the save check is awaited inside the handler.
        await _pageViewModel.VerifySaveMeasure(_pageViewModel);
    }

    private void NoThunderstormButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectButtonNoThunderstorm();
    }

    private void ThunderstormButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectButtonThunderstorm();
    }


    private void AddTagButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.AddTag();
    }

    private void FlightCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Only checking clears the other flag, so both boxes can be unchecked, but these handlers
        // never leave both checked.
        if (((CheckBox)sender).IsChecked)
        {
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    private void NotSaveCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
        {
            _pageViewModel.IsCheckedSaveFlyDoseCheckbox = false;
        }
    }
}
