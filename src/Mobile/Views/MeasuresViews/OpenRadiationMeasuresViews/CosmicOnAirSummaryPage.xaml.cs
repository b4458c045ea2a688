using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureSummaryPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;

public partial class CosmicOnAirSummaryPage : GradientContentPage
{
    #region Attributes

    #region Attributes : Private

    /// <summary>
    /// Kept beside the view model so the back and cancel handlers can read the measure's duration.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;
    private readonly CosmicOnAirSummaryPageViewModel _pageViewModel;

    #endregion Attributes : Private

    #endregion Attributes
    
    #region Constructor

    public CosmicOnAirSummaryPage(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        InitializeComponent();
        _pageViewModel = new CosmicOnAirSummaryPageViewModel(measure, listOfMeasures);
        _measureActual = measure;

        BindingContext = _pageViewModel;
    }

    #endregion Constructor

    #region Methods

    #region Methods : Private
    
    #region Methods : Private : Events

    /// <summary>
    /// Open the cancel dialog for long measures, otherwise leave the page, when the user click on the cancel button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        // Only durations above 600 ask for confirmation; shorter measures are dropped without a
        // prompt.
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogViewModel.Instance.OpenDialog();
            return;
        }

        _ = Shell.Current.Navigation.PopAsync();
    }

    /// <summary>
    /// Call the AddTag method from the ViewModel when the user click on the add tag button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddTagButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.AddTag();
    }

    /// <summary>
    /// Call the SelectButtonNoThunderstorm method from the ViewModel when the user click on the no thunderstorm button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void NoThunderstormButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectButtonNoThunderstorm();
    }

    /// <summary>
    /// Call the SelectButtonThunderstorm method from the ViewModel when the user click on the thunderstorm button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ThunderstormButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectButtonThunderstorm();
    }

    /// <summary>
    /// Call the SaveMeasure method from the ViewModel when the user click on the save button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SaveButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SaveMeasure();
    }

    /// <summary>
    /// Action performed when a user click on the system back button of his phone.
    /// Display a confirmation popup asking if he really wants to cancel the measure.
    /// </summary>
    /// <returns>boolean</returns>
    protected override bool OnBackButtonPressed()
    {
        // Same threshold as the cancel button: a duration of exactly 600 or less leaves without
        // asking.
        if (_measureActual.Duration > 600)
        {
            DisplayAlert(AppRes.CancelMeasureDialog_Title_Cancel, AppRes.CancelMeasureDialog_Message_CancelMeasure, AppRes.CancelMeasureDialog_Button_Validate, AppRes.CancelMeasureDialog_Title_Cancel).ContinueWith((Task<bool> result) =>
            {
                // Only a confirming answer leaves the page; any other answer keeps the measure on
                // screen.
                if (result.Result)
                {
                    // ContinueWith runs its callback off the UI thread, so the pop is sent back to
                    // the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync();
                    });
                }
            });
        }
        else
        {
            _ = Shell.Current.Navigation.PopAsync();
        }

        // Always returning true stops the platform's own back navigation, so the page is popped
        // only by the code above and never twice.
        return true;
    }

    /// <summary>
    /// Switch the Checkbox state
    /// </summary>
    /// <param name="sender">The calling element</param>
    /// <param name="e">The event arguments</param>
    private void FlightCheckBox_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        // The two checkboxes are mutually exclusive: checking this one clears the other, while
        // unchecking leaves both cleared.
        if (((CheckBox)sender!).IsChecked)
        {
            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    /// <summary>
    /// Switch the Checkbox state
    /// </summary>
    /// <param name="sender">The calling element</param>
    /// <param name="e">The event arguments</param>
    private void NotSaveCheckBox_OnCheckedChanged(object? sender, CheckedChangedEventArgs e)
    {
        // Mirror of the flight checkbox handler, so at most one of the two stays checked.
        if (((CheckBox)sender!).IsChecked)
        {
            _pageViewModel.IsCheckedSaveFlightDoseCheckbox = false;
        }
    }

    #endregion Methods : Private : Events
    
    #endregion Methods : Private

    #endregion Methods
}
