/*
 * Connects an OpenRadiation account settings view to a single shared view-model instance, sets it
 * as the binding context, then runs three Verify calls on it during construction. Each button, tap
 * and checkbox handler passes its event to one view-model method. Close and Cancel both return to
 * the parameters page by replacing the main page's view.
 */
using Microsoft.Maui.Controls;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;
using System;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;

public partial class OpenRadiationAccountParameterPageDesktop : ContentView
{
    public OpenRadiationAccountParameterPageDesktop()
	{
		InitializeComponent();
		// Every new instance of this view binds to the same static Instance, so view-model state
		// carries over between visits.
		BindingContext = OpenRadiationAccountParameterPageViewModelDesktop.Instance;
		OpenRadiationAccountParameterPageViewModelDesktop.Instance.VerifyUserConnected();
		OpenRadiationAccountParameterPageViewModelDesktop.Instance.VerifyOpenRadiationMeasureEnable();
        OpenRadiationAccountParameterPageViewModelDesktop.Instance.VerifyAutomaticSendIsEnable();
	}
    private void CloseButton_OnTapped(object sender, TappedEventArgs e)
    {
        // Navigation replaces the main view with a newly built parameters page rather than
        // returning to an earlier one.
        MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
    }
    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
    }
    private async void ConnexionButton_OnClicked(object sender, EventArgs e)
    {
        await OpenRadiationAccountParameterPageViewModelDesktop.Instance.ConnectToOpenRadiation();
    }
    private void DisconnectButton_OnClicked(object sender, EventArgs e)
    {
        OpenRadiationAccountParameterPageViewModelDesktop.Instance.DisconnectFromOpenRadiation();
    }

    private async void ForgetPassword_OnTapped(object sender, TappedEventArgs e)
    {
        await OpenRadiationAccountParameterPageViewModelDesktop.Instance.OpenBrowserForResetPasswordOpenRadiation();
    }

    private void EnableOpenRadiationMeasureCheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        OpenRadiationAccountParameterPageViewModelDesktop.Instance.EnableDisableOpenRadiationMeasure();
    }

    private void CheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // The checked value in e is not passed on; EnableDisableAutomaticSend takes no arguments.
        OpenRadiationAccountParameterPageViewModelDesktop.Instance.EnableDisableAutomaticSend();
    }
}
