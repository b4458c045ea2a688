/*
 * Singleton that opens the measure-count alert dialog and closes it, either through CloseDialog or
 * through ManageMeasures; both set the dialog's IsOpen to false.
 */
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;

public class MeasureCountAlertDialogViewModelDesktop : BaseViewModel
{
    public static MeasureCountAlertDialogViewModelDesktop Instance { get; } = new MeasureCountAlertDialogViewModelDesktop();
    
    /// <summary>
    /// In this code it does the same as CloseDialog: it only clears IsOpen on the dialog's shared
    /// instance.
    /// </summary>
    public void ManageMeasures()
    {
        MeasureCountAlertDialogDesktop.Instance.IsOpen = false;
    }
    public void OpenDialog()
    {
        MeasureCountAlertDialogDesktop.Instance.IsOpen = true;
        MeasureCountAlertDialogDesktop.Instance.Show(false);
    }

    public void CloseDialog()
    {
        MeasureCountAlertDialogDesktop.Instance.IsOpen = false;
    }
}
