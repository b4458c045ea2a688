/*
 * Desktop settings view whose tap handlers navigate by assigning a newly built sub-page to the
 * View property of the shared MainPageDesktopViewModel instance.
 */
using CommunityToolkit.Maui.Views;
using VeldeLia.Desktop.Components.GlobalComponents;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Mobile.Components.ParametersPageComponents;
using Microsoft.Maui.Layouts;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.Pages.ParametersPages;

public partial class ParametersPageDesktop : ContentView
{
    public ParametersPageDesktop()
    {
        // Builds the XAML-declared layout, including the tap gestures that call these handlers.
        InitializeComponent();
    }

    private void DoseRateUnityChange(object sender, TappedEventArgs e)
    {
    }

    private void VallatraWebAppairing(object sender, TappedEventArgs e)
    {
        // Each tap constructs a fresh page, so nothing carries over from an earlier visit.
        MainPageDesktopViewModel.Instance.View = new PairingToVallatraWebParametersPageDesktop();
    }

    private void DatasReset(object sender, TappedEventArgs e)
    {
        MainPageDesktopViewModel.Instance.View = new ResetParametersPageDesktop();
    }

    private void OpenRadiationParameters_OnTapped(object sender, TappedEventArgs e)
    {
        MainPageDesktopViewModel.Instance.View = new OpenRadiationAccountParameterPageDesktop();
    }

}
