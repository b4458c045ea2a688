/*
 * Code-behind for the OpenRadiation account settings page, driven entirely by the shared
 * parameters view-model singleton. On construction it binds to that singleton and refreshes
 * connection and option state. Each button, tap and checkbox handler then forwards to it. Close
 * and cancel both return to a fresh parameters page.
 */
using VeldeLia.Desktop.Components.ParametersPagesDesktopComponents;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using Microsoft.Maui.Graphics ;

namespace VeldeLia.Desktop.Pages.ParametersPages;

public partial class OpenRadiationAccountParameterPageDesktop
{
	public OpenRadiationAccountParameterPageDesktop()
	{
		InitializeComponent();
		BindingContext = ParametersPageDesktopViewModel.Instance;

		// These checks run on every construction, so state is re-read each time the page is built.
		ParametersPageDesktopViewModel.Instance.VerifyUserConnected();
		ParametersPageDesktopViewModel.Instance.VerifyOpenRadiationMeasureEnable();
		ParametersPageDesktopViewModel.Instance.VerifyAutomaticSendIsEnable();
	}

	private void CloseButton_OnTapped(object sender , TappedEventArgs e)
	{
		// A new parameters page instance is created rather than reused.
		MainPageDesktopViewModel.Instance.View = new ParametersPageDesktop();
	}

	private void CancelButton_OnClicked(object sender , EventArgs e)
	{
		MainPageDesktopViewModel.Instance.View = new ParametersPageDesktop();
	}

	private async void ConnexionButton_OnClicked(object sender , EventArgs e)
	{
		await ParametersPageDesktopViewModel.Instance.ConnectToOpenRadiation();
	}

	private void DisconnectButton_OnClicked(object sender , EventArgs e)
	{
		ParametersPageDesktopViewModel.Instance.DisconnectFromOpenRadiation();
	}

	private async void ForgetPassword_OnTapped(object sender , TappedEventArgs e)
	{
		await ParametersPageDesktopViewModel.Instance.OpenBrowserForResetPasswordOpenRadiation();
	}

	private void EnableOpenRadiationMeasureCheckBox_OnCheckedChanged(object sender , CheckedChangedEventArgs e) {
		// The checked value in e is not passed on; the view-model call alone sets the new state.
		ParametersPageDesktopViewModel.Instance.EnableDisableOpenRadiationMeasure();
	}
	
	private void CheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e) {
		ParametersPageDesktopViewModel.Instance.EnableDisableAutomaticSend();
	}
}
