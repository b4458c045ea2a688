/*
 * Singleton view model that opens and closes the desktop cancel-measure dialog through the
 * dialog's own singleton. Opening sets IsOpen and calls Show, while closing only clears IsOpen.
 */
using VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsDesktopViewModel;
public class CancelMeasureDialogDesktopViewModel : VeldeLia.Mobile.ViewModels.BaseViewModel
{
    public void OpenDialog()
    {
        CancelMeasureDialogDesktop.Instance.IsOpen = true;
        CancelMeasureDialogDesktop.Instance.Show();
    }

    public void CloseDialog()
    {
        CancelMeasureDialogDesktop.Instance.IsOpen = false;
    }
    
    public static CancelMeasureDialogDesktopViewModel Instance { get; } = new CancelMeasureDialogDesktopViewModel();
}
