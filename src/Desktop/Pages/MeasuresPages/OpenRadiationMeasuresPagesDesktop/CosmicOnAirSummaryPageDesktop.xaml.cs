/*
 * Code-behind for the cosmic-on-air summary page, which builds a view model from the current
 * serial measure and the list of measures and binds the page to it. Button handlers forward to
 * that view model. Back and close either open the cancel-measure dialog or return to the measures
 * page, depending on the measure's duration. The three dose checkboxes are kept mutually exclusive
 * here.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsDesktopViewModel;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesDesktopViewModels;

namespace VeldeLia.Desktop.Pages.MeasuresPages.OpenRadiationMeasuresPagesDesktop;

public partial class CosmicOnAirSummaryPageDesktop
{
    private readonly CosmicOnAirSummaryPageDesktopViewModel _pageViewModel;
    /// <summary>
    /// Kept so the back and close handlers can read its Duration; the same object is also handed to
    /// the view model.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;


    ///<summary>
    /// Cosmic on air summary page.
    ///</summary>
    /// <param name="measure">Actual measure</param>
    /// <param name="listOfMeasures">List of measures</param>
    public CosmicOnAirSummaryPageDesktop(
        OpenRadiationSerialMeasure measure,
        ObservableCollection<OpenRadiationMeasure> listOfMeasures
    )
    {
        InitializeComponent();
        _pageViewModel = new CosmicOnAirSummaryPageDesktopViewModel(measure, listOfMeasures);
        _measureActual = measure;

        // Set after the view model exists, so XAML bindings resolve against this instance.
        BindingContext = _pageViewModel;
    }

    /// <summary>
    ///Manage the behaviors when backButton is clicked.
    /// </summary>
    private void BackButton_Clicked(object sender, TappedEventArgs e)
    {
        // The test is strictly greater than, so a Duration of 601 opens the dialog while exactly
        // 600 navigates straight to a new measures page.
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogDesktopViewModel.Instance.OpenDialog();
        }
        else
        {
            MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
        }
    }

    /// <summary>
    ///Manage the behaviors when closeButton is clicked.
    /// </summary>
    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        // Uses the same rule as the back button, so both exits behave alike.
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogDesktopViewModel.Instance.OpenDialog();
        }
        else
        {
            MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
        }
    }

    /// <summary>
    ///Manage the behaviors when SaveMeasure is clicked.
    /// </summary>
    private async void SaveMeasure_OnClicked(object sender, EventArgs e)
    {
        // The view model is passed itself as the argument.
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

    private void ProfessionalCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Only reacts to becoming checked, clearing the other two options. Unchecking changes
        // nothing, so all three boxes can end up unchecked.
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
            // Same exclusivity rule, here for the other-dose option.
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    private void NotSaveCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
        {
            // Same exclusivity rule, here for the not-save option.
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;
            _pageViewModel.IsCheckedSaveOtherDoseCheckbox = false;
        }
    }
}
