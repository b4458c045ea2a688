/*
 * Code-behind for a settings page that binds to the shared ParametersPageViewModel instance and
 * forwards each button, tap and switch event to one of that instance's methods, so the page itself
 * keeps no state.
 */
using CommunityToolkit.Maui.Extensions;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Pages.ParametersPages;

public partial class OpenRadiationAccountParametersPage
{
    public OpenRadiationAccountParametersPage()
    {
        InitializeComponent();
        
        BindingContext = ParametersPageViewModel.Instance;

        // These three checks run each time the page is constructed, after the binding context is
        // set.
        ParametersPageViewModel.Instance.VerifyUserConnected();
        ParametersPageViewModel.Instance.VerifyOpenRadiationMeasureEnable();
        ParametersPageViewModel.Instance.VerifyAutomaticSendIsEnable();
    }
    
    private async void ConnexionButton_OnClicked(object sender, EventArgs e)
    {
        await ParametersPageViewModel.Instance.ConnectToOpenRadiation();
    }
    
    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        // Returns to the previous page without awaiting the pop.
        Shell.Current.Navigation.PopAsync();
    }

    private void DisconnectButton_OnClicked(object sender, EventArgs e)
    {
        ParametersPageViewModel.Instance.DisconnectFromOpenRadiation();
    }

    private async void ForgetPasswordLabel_OnTapped(object sender, TappedEventArgs e)
    {
        await ParametersPageViewModel.Instance.OpenBrowserForResetPasswordOpenRadiation();
    }

    private void EnableOpenRadiationMeasureSwitch_OnToggled(object sender, ToggledEventArgs e)
    {
        // Neither e.Value nor sender is passed on; each toggle just calls the view model method.
        ParametersPageViewModel.Instance.EnableDisableOpenRadiationMeasure();
    }

    private void EnableAutomaticSendToOpenRadiationSwitch_OnToggled(object sender, ToggledEventArgs e)
    {
        ParametersPageViewModel.Instance.EnableDisableAutomaticSend();
    }
}
