/*
 * Code-behind that binds the page to a shared view-model singleton and forwards close, save and
 * text-change events to it or to Shell navigation.
 */
using VeldeLia.Mobile.ViewModels.ParametersViewModels;

namespace VeldeLia.Mobile.Views.ParametersViews;

public partial class BackgroundNoiseParameterPage
{
    public BackgroundNoiseParameterPage()
    {
        InitializeComponent();

        BindingContext = BackgroundNoiseParameterPageViewModel.Instance;

        // The singleton outlives this page, so the entry value is reset to "0.00" each time the
        // page is constructed.
        BackgroundNoiseParameterPageViewModel.Instance.BackgroundNoiseNewValue = "0.00";
    }

    private void CloseButton_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    private void SaveButton_OnClicked(object sender, EventArgs e)
    {
        BackgroundNoiseParameterPageViewModel.Instance.SaveNewBackgroundNoise();
    }

    private void NewBackgroundNoiseValue_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // Passes the entry's raw text on every change.
        BackgroundNoiseParameterPageViewModel.Instance.BackgroundNoiseValueChanged(e.NewTextValue);
    }
}
