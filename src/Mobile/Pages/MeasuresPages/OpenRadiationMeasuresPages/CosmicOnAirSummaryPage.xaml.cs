/*
 * Code-behind for a summary page shown after a serial radiation measurement. The constructor
 * builds a view model from the measure and its list of readings and binds it, and the tag,
 * thunderstorm and save buttons pass straight through to it. Cancel and hardware back both check
 * the measure's Duration: above 600 they ask for confirmation, otherwise they pop the page at
 * once. Three checkboxes act as a single choice by clearing the other two view-model flags.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.Components.LittlesComponents;
using VeldeLia.Mobile.Factory;
using VeldeLia.Mobile.Helpers;
using VeldeLia.Mobile.Pages.MainPages.HabilitationPages;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesViewModels;
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace VeldeLia.Mobile.Pages.MeasuresPages.OpenRadiationMeasuresPages;

[SuppressMessage("ReSharper", "StringLiteralTypo")]
public partial class CosmicOnAirSummaryPage : GradientContentPage
{
    private readonly CosmicOnAirSummaryPageViewModel _pageViewModel;
    /// <summary>
    /// Kept alongside the view model so the cancel and back handlers can read Duration directly.
    /// </summary>
    private readonly OpenRadiationSerialMeasure _measureActual;

    public CosmicOnAirSummaryPage(OpenRadiationSerialMeasure measure, System.Collections.ObjectModel.ObservableCollection<OpenRadiationMeasure> listOfMeasures)
    {
        InitializeComponent();
        _pageViewModel = new CosmicOnAirSummaryPageViewModel(measure, listOfMeasures);
        _measureActual = measure;
        BindingContext = _pageViewModel;
    }
    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        // A Duration of exactly 600 takes the else branch and leaves without confirmation.
        if (_measureActual.Duration > 600)
        {
            CancelMeasureDialogViewModel.Instance.OpenDialog();
        }
        else
            Shell.Current.Navigation.PopAsync();
    }

    private void AddTagButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.AddTag();
    }

    private void NoThunderstormButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectButtonNoThunderstorm();
    }

    private void ThunderstormButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectButtonThunderstorm();
    }

    private void SaveButton_OnClicked(object sender, EventArgs e)
    {
        _pageViewModel.SaveMeasure();
    }

    protected override bool OnBackButtonPressed()
    {
        if (_measureActual.Duration > 600)
        {
            // DisplayAlert's task yields true for the accept button. The continuation may run off
            // the UI thread, so navigation is sent back to the main thread.
            DisplayAlert(VeldeLia.Resources.Strings.AppRes.CancelMeasureDialog_Title_Cancel, VeldeLia.Resources.Strings.AppRes.CancelMeasureDialog_Message_CancelMeasure, VeldeLia.Resources.Strings.AppRes.CancelMeasureDialog_Button_Validate, VeldeLia.Resources.Strings.AppRes.CancelMeasureDialog_Title_Cancel).ContinueWith(result =>
            {
                // On a false result nothing happens and the page stays open.
                if (result.Result)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync();
                    });
                }

            });
        }
        else
            Shell.Current.Navigation.PopAsync();

        // Returning true marks the back press as handled, so the page leaves only through the pops
        // above.
        return true;

    }

    private void ProfessionalCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Only checking a box clears the others; unchecking changes nothing, so all three may end
        // up unchecked.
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

    /// <summary>
    /// Same rule as the other two handlers: checking this box clears both save options.
    /// </summary>
    private void NotSaveCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (((CheckBox)sender).IsChecked)
        {
            _pageViewModel.IsCheckedSaveProfessionalDoseCheckbox = false;
            _pageViewModel.IsCheckedSaveOtherDoseCheckbox = false;
        }
    }
}
