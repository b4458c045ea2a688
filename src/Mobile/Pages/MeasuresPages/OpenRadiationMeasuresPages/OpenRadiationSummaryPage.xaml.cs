/*
 * Code-behind for the summary screen of a serial radiation measurement. It builds its view model
 * from the measure and its list of measures, binds it, and forwards the tag, location, weather and
 * save taps to it. Leaving the page depends on the measure's Duration: above 600, the Cancel
 * button opens a shared dialog and the hardware back button shows an alert; otherwise the page is
 * popped at once. Layout wrapping and heights are set once at construction from the screen size,
 * and three dose-saving checkboxes are kept mutually exclusive.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Button = Microsoft.Maui.Controls.Button;
using Color = Microsoft.Maui.Graphics.Color;
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Pages.MeasuresPages.OpenRadiationMeasuresPages;

public partial class OpenRadiationSummaryPage : GradientContentPage
{
    private readonly OpenRadiationSummaryPageViewModel _pageViewModel;
    /// <summary>
    /// Kept only to read Duration when deciding whether leaving the page needs confirmation.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;

    //Constructor
    public OpenRadiationSummaryPage(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        // Must run before SetResponsive, which uses the FlexLayouts that InitializeComponent
        // creates from the XAML.
        InitializeComponent();

        _pageViewModel = new OpenRadiationSummaryPageViewModel(measure, listOfMeasures);
        _measureActual = measure;
        BindingContext = _pageViewModel;

        SetResponsive();
    }


    //   BUTTONS   //

    //AddTag Button
    private void ButtonAddTag_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.AddTag();
    }

    //Cancel Button
    private void ButtonCancel_OnClicked(object sender, EventArgs e)
    {
        // Unlike the hardware back button, Cancel confirms through the shared dialog view model
        // rather than a page alert.
        if (_measureActual.Duration > 600) //if measure duration upper than 10 mins
            //Open cancel dialog
            CancelMeasureDialogViewModel.Instance.OpenDialog();
        else
            //Go back
            Shell.Current.Navigation.PopAsync();
    }

    //Save Button
    private async void ButtonSave_OnClicked(object sender, EventArgs e)
    {
        await _pageViewModel.SaveMeasure();
    }

    #region Responsive

    public void SetResponsive()
    {
        // On small screens the position and weather rows may wrap, so they get 200 instead of 100
        // to make room for a second row.
        if (ScreenSizeChecker.IsLittleScreen())
        {
            PositionFlexlayout.Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap;
            PositionFlexlayout.HeightRequest = 200;

            WeatherFlexlayout.Wrap = Microsoft.Maui.Layouts.FlexWrap.Wrap;
            WeatherFlexlayout.HeightRequest = 200;
        }
        else
        {
            PositionFlexlayout.Wrap = Microsoft.Maui.Layouts.FlexWrap.NoWrap;
            PositionFlexlayout.HeightRequest = 100;

            WeatherFlexlayout.Wrap = Microsoft.Maui.Layouts.FlexWrap.NoWrap;
            WeatherFlexlayout.HeightRequest = 100;
        }
    }

    #endregion

    #region OnBackButtonPressed

    //Android back button trigger
    protected override bool OnBackButtonPressed()
    {
        // Same Duration threshold as the Cancel button, but this path confirms with DisplayAlert
        // directly on the page.
        if (_measureActual.Duration > 600) //if measure duration upper than 10 mins
            DisplayAlert(AppRes.CancelMeasureDialog_Title_Cancel, AppRes.CancelMeasureDialog_Message_CancelMeasure,
                AppRes.CancelMeasureDialog_Button_Validate, AppRes.CancelMeasureDialog_Title_Cancel)
                .ContinueWith(result =>
                {
                    // Result is true when the accept button is tapped. The continuation may run
                    // off the UI thread, so the pop is sent back to the main thread.
                    if (result.Result)
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Navigation.PopAsync();
                        });
                });
        else
            Shell.Current.Navigation.PopAsync();

        // Returning true marks the press as handled, so the platform never pops the page itself,
        // even when the user declines the alert.
        return true;
    }

    #endregion

    #region Location

    //Country button
    private void CountryButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectCountryButton();
    }

    //City button
    private void CityButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectCityButton();
    }

    //Inside button
    private void InsideButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectInsideButton();
    }

    //Road button
    private void OnRoadButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectOnRoadButton();
    }

    //AtOneMeter button
    private void ButtonAtOneMeter_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectAtOneMeterButton();
    }

    //ButtonOnGround button
    private void ButtonOnGround_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectOnGroundButton();
    }

    #endregion

    #region Weather

    //Rain button
    private void ButtonRain_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectRainButton();
    }

    //No Rain button
    private void ButtonNoRain_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectNoRainButton();
    }

    #endregion


    #region Dose Save Checkboxes

    private void ProfessionalCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Checking one option clears the other two. Unchecking does nothing, so all three can end
        // up unchecked. Any unchecked event caused by these resets fails this IsChecked test, so
        // the handlers do not trigger each other in a loop.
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
            // Same rule as for the professional checkbox: choosing "other" clears the professional
            // and no-save options.
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;

            _pageViewModel.IsCheckedNotSaveDoseCheckbox = false;
        }
    }

    private void NotSaveCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
        {
            // Choosing not to save the dose clears both save options.
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;

            _pageViewModel.IsCheckedSaveOtherDoseCheckbox = false;
        }
    }

    #endregion
}
