/*
 * Singleton that opens and closes the cancel-measure dialog through the dialog's shared instance;
 * opening sets IsOpen before it calls Show(false).
 */
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureSummaryComponentsViewModelsDesktop;

public class CancelMeasureDialogViewModelDesktop : BaseViewModel
{
    public static CancelMeasureDialogViewModelDesktop Instance { get; } = new CancelMeasureDialogViewModelDesktop();
    
    public void OpenDialog()
    {
        CancelMeasureDialogDesktop.Instance.IsOpen = true;
        CancelMeasureDialogDesktop.Instance.Show(false);
    }

    /// <summary>
    /// Closing only clears IsOpen; Show is not called again and no other dialog state is reset.
    /// </summary>
    public void CloseDialog()
    {
        CancelMeasureDialogDesktop.Instance.IsOpen = false;
    }
}
