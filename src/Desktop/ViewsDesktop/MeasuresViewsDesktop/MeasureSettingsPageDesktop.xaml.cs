/*
 * Desktop view that forwards taps and clicks to MeasureSettingsViewModelDesktop.Instance. Each
 * card passes its MeasureType to SelectCard, while Reset and Save await the view model. Close and
 * Back replace the shown content with a new MeasuresPageDesktop through
 * MainPageViewModelDesktop.Instance.View.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;

/// <summary>
/// Desktop settings of the next measures: type, finite time, OpenRadiation limits and default comment.
/// </summary>
public partial class MeasureSettingsPageDesktop : ContentView
{
    public MeasureSettingsPageDesktop()
    {
        InitializeComponent();
        BindingContext = MeasureSettingsViewModelDesktop.Instance;
        // InitSettings runs each time this view is constructed, after the shared instance has
        // become the binding context.
        MeasureSettingsViewModelDesktop.Instance.InitSettings();
    }

    private void FiniteMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsViewModelDesktop.Instance.SelectCard(MeasureType.FINITE_MEASURE);
    }

    private void InstantMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsViewModelDesktop.Instance.SelectCard(MeasureType.INSTANT_MEASURE);
    }

    private void FreeTimeMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsViewModelDesktop.Instance.SelectCard(MeasureType.FREE_TIME_MEASURE);
    }

    private void OpenRadiationMeasureCard_Tapped(object sender, TappedEventArgs e)
    {
        MeasureSettingsViewModelDesktop.Instance.SelectCard(MeasureType.OPENRADIATION_MEASURE);
    }

    private async void ResetButton_Clicked(object sender, EventArgs e)
    {
        await MeasureSettingsViewModelDesktop.Instance.ResetMeasureSettings();
    }

    private async void SaveButton_Clicked(object sender, EventArgs e)
    {
        await MeasureSettingsViewModelDesktop.Instance.SaveSettings();
        // Runs only once SaveSettings has completed, so SetOpenRadiationMeasurePage is called
        // after the new settings are saved.
        MeasuresPageViewModelDesktop.Instance.SetOpenRadiationMeasurePage();
    }

    private void CloseButton_Clicked(object sender, EventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }

    /// <summary>
    /// Back does exactly what Close does; the sender and event arguments are only passed along.
    /// </summary>
    private void BackButton_Tapped(object sender, TappedEventArgs e) => CloseButton_Clicked(sender, e);
}
