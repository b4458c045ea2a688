/*
 * Popup dialog whose buttons delegate to the shared ResetDialogViewModel instance: Cancel only
 * closes it, while Reset clears all settings, closes the dialog, then awaits the parameters page's
 * validation text.
 */
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.ParametersPagesComponentsViewModels;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.SensorsPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Mobile.Components.ParametersPageComponents;

public partial class ResetDialog : SfPopup
{ 
    public static ResetDialog Instance { get; } = new ResetDialog();
    public ResetDialog()
	{
		InitializeComponent();
	}

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        ResetDialogViewModel.Instance.CloseDialog();
    }

    private async void ResetButton_Clicked(object sender, EventArgs e)
    {
        ResetDialogViewModel.Instance.ResetAllSettings();
        ResetDialogViewModel.Instance.CloseDialog();
        // Awaited last, so it runs only after the settings have been reset and the dialog closed.
        await ParametersPageViewModel.Instance.ShowValidationText();
    }
}
