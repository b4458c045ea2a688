/*
 * Mobile settings page bound to MeasureSettingsPageViewModel.Instance. Each card sends its
 * MeasureType to SelectCard, while Reset and Save await the view model. Close pops this page off
 * the navigation stack to return to the page below.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Views.SettingsViews;

/// <summary>
/// Settings of the next measures: type (finite, instant, free time, OpenRadiation), finite time, OpenRadiation limits and default comment.
/// </summary>
public partial class MeasureSettingsPage : GradientContentPage
{
    public MeasureSettingsPage()
    {
        InitializeComponent();
        BindingContext = MeasureSettingsPageViewModel.Instance;
    }

    private void FiniteMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsPageViewModel.Instance.SelectCard(MeasureType.FINITE_MEASURE);
    }

    private void InstantMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsPageViewModel.Instance.SelectCard(MeasureType.INSTANT_MEASURE);
    }

    private void FreeTimeMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsPageViewModel.Instance.SelectCard(MeasureType.FREE_TIME_MEASURE);
    }

    private void OpenRadiationMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsPageViewModel.Instance.SelectCard(MeasureType.OPENRADIATION_MEASURE);
    }

    private async void ResetButton_Clicked(object sender, EventArgs e)
    {
        await MeasureSettingsPageViewModel.Instance.ResetMeasureSettings();
    }

    private async void SaveButton_Clicked(object sender, EventArgs e)
    {
        await MeasureSettingsPageViewModel.Instance.SaveSettings();
        // Runs only after SaveSettings has completed, so MeasurePageViewModel updates its
        // OpenRadiation measure page once the new settings are saved.
        MeasurePageViewModel.Instance.SetOpenRadiationMeasurePage();
    }

    private async void CloseButton_Clicked(object sender, EventArgs e)
    {
        // Close removes this page from its navigation stack and awaits the pop, returning to the
        // page that pushed it.
        await Navigation.PopAsync();
    }
}
