/*
 * Settings page code-behind that binds to one shared view model instance and passes each button,
 * tap and switch event to it. The constructor sets that instance as binding context, then runs
 * three status checks. The handlers keep no state of their own; all of it lives in the shared
 * instance.
 */
using VeldeLia.Mobile.ViewModels.ParametersViewModels;
using VeldeLia.Mobile.Views.ParametersViews.ParametersComponents;

namespace VeldeLia.Mobile.Views.ParametersViews;

public partial class OpenRadiationAccountParametersPage : GlobalComponents.GradientContentPage
{
    public OpenRadiationAccountParametersPage()
    {
        InitializeComponent();

        // Every handler below goes through this same static Instance, so the state outlives any
        // single page.
        BindingContext = OpenRadiationAccountParametersPageViewModel.Instance;
        OpenRadiationAccountParametersPageViewModel.Instance.VerifyUserConnected();
        OpenRadiationAccountParametersPageViewModel.Instance.VerifyOpenRadiationMeasureEnable();
        OpenRadiationAccountParametersPageViewModel.Instance.VerifyAutomaticSendIsEnable();
    }

    private async void ConnexionButton_OnClicked(object sender, EventArgs e)
    {
        await OpenRadiationAccountParametersPageViewModel.Instance.ConnectToOpenRadiation();
    }

    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    private void DisconnectButton_OnClicked(object sender, EventArgs e)
    {
        OpenRadiationAccountParametersPageViewModel.Instance.DisconnectFromOpenRadiation();
    }

    private async void ForgetPasswordLabel_OnTapped(object sender, TappedEventArgs e)
    {
        await OpenRadiationAccountParametersPageViewModel.Instance.OpenBrowserForResetPasswordOpenRadiation();
    }

    /// <summary>
    /// The toggled value in e is not read; the view model works out the new state itself.
    /// </summary>
    private void EnableOpenRadiationMeasureSwitch_OnToggled(object sender, ToggledEventArgs e)
    {
        OpenRadiationAccountParametersPageViewModel.Instance.EnableDisableOpenRadiationMeasure();
    }

    private void EnableAutomaticSendToOpenRadiationSwitch_OnToggled(object sender, ToggledEventArgs e)
    {
        OpenRadiationAccountParametersPageViewModel.Instance.EnableDisableAutomaticSend();
    }
}
