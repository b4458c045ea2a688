/*
 * A frame bound to the shared measure view model; its start button begins a measurement there, and
 * its settings button opens the settings page and then initializes that page's settings.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.Views.SettingsViews;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

public partial class StartMeasureArea : Frame
{
    public StartMeasureArea()
    {
        InitializeComponent();
        BindingContext = MeasurePageViewModel.Instance;
    }

    private async void MeasureSettingsButton_Clicked(object sender, EventArgs e)
    {
        // Pushes only while the stack holds at most one page, so another tap after the settings
        // page is open adds no second copy.
        if (Navigation.NavigationStack.Count < 2)
        {
            await Navigation.PushAsync(new MeasureSettingsPage());
            // Runs after the push has completed.
            MeasureSettingsPageViewModel.Instance.InitSettings();
        }

    }

    private void StartMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasurePageViewModel.Instance.StartMeasure();
    }

}
