using VeldeLia.Desktop.Components.ParametersPagesDesktopComponents;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using CommunityToolkit.Maui.Alerts;

namespace VeldeLia.Desktop.ViewModels.ComponentsViewModels.ParametersPagesComponentsViewModels;
public class ResetDialogDesktopViewModel : VeldeLia.Mobile.ViewModels.BaseViewModel
{
    public void ResetAllSettings()
    {
        ParametersPageDesktopViewModel.Instance.ResetMeasureList();
        ParametersPageDesktopViewModel.Instance.ResetGraphs();
        ParametersPageDesktopViewModel.Instance.ResetMeasureSettings();
        
        ParametersPageDesktopViewModel.Instance.ResetOpenRadiationSettings();
        ParametersPageDesktopViewModel.Instance.ResetVallatraWebSettings();
    }

    public void OpenDialog()
    {
        ResetDialogDesktop.Instance.IsOpen = true;
        ResetDialogDesktop.Instance.Show();;
    }

    public void CloseDialog()
    {
        ResetDialogDesktop.Instance.IsOpen = false;
    }

    public static ResetDialogDesktopViewModel Instance { get; } = new ResetDialogDesktopViewModel();
}
