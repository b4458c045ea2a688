/*
 * Singleton that opens the cancel dialog by setting IsOpen and calling Show(false), and closes it
 * by clearing IsOpen.
 */
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;

public class CancelDialogViewModelDesktop : BaseViewModel
{
    public static CancelDialogViewModelDesktop Instance { get; } = new CancelDialogViewModelDesktop();
    
    public void OpenDialog()
    {
        CancelDialogDesktop.Instance.IsOpen = true;
        CancelDialogDesktop.Instance.Show(false);
    }

    /// <summary>
    /// Only IsOpen changes on close; nothing else on the dialog is touched.
    /// </summary>
    public void CloseDialog()
    {
        CancelDialogDesktop.Instance.IsOpen = false;
    }
}
