/*
 * Singleton view model that opens and closes the shared cancel dialog by toggling its IsOpen flag.
 * Opening sets the flag and then calls Show.
 */
using VeldeLia.Desktop.Components.MeasurePageDesktopComponents;
using VeldeLia.Desktop.Pages;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;

public class CancelDialogDesktopViewModel : BaseViewModel
{
    public static CancelDialogDesktopViewModel Instance { get; } = new CancelDialogDesktopViewModel();

    
    public void OpenDialog()
    {
        CancelDialogDesktop.Instance.IsOpen = true;
        CancelDialogDesktop.Instance.Show();
    }

    public void CloseDialog()
    {
        // Closing only clears IsOpen; no other call on the dialog is made here.
        CancelDialogDesktop.Instance.IsOpen = false;
    }
}
