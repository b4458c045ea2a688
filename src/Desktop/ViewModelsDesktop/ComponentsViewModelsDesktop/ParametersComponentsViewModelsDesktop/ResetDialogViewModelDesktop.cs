/*
 * Singleton behind the reset dialog. OpenDialog marks ResetDialogDesktop.Instance as open and
 * shows it, and CloseDialog clears IsOpen. ResetAllSettings asks
 * ResetParametersPageViewModelDesktop.Instance to reset the measure list, graphs, measure
 * settings, OpenRadiation settings and VallatraWeb settings, in that order.
 */
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop.ParametersPagesComponentsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;
using CommunityToolkit.Maui.Alerts;

namespace VeldeLia.Desktop.ViewModelsDesktop.ComponentsViewModelsDesktop.ParametersComponentsViewModelsDesktop;
public class ResetDialogViewModelDesktop : VeldeLia.Mobile.ViewModels.BaseViewModel
{
    /// <summary>
    /// Leaves the dialog open; closing it is done separately through CloseDialog.
    /// </summary>
    public void ResetAllSettings()
    {
        ResetParametersPageViewModelDesktop.Instance.ResetMeasureList();
        ResetParametersPageViewModelDesktop.Instance.ResetGraphs();
        ResetParametersPageViewModelDesktop.Instance.ResetMeasureSettings();
        
        ResetParametersPageViewModelDesktop.Instance.ResetOpenRadiationSettings();
        ResetParametersPageViewModelDesktop.Instance.ResetVallatraWebSettings();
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

    public static ResetDialogViewModelDesktop Instance { get; } = new ResetDialogViewModelDesktop();
}
