/*
 * Singleton view model that drives the shared measure-count alert dialog through its IsOpen flag
 * and Show call. OpenDialog sets the flag, then shows the dialog; CloseDialog and ManageMeasures
 * both only clear the flag.
 */
using VeldeLia.Desktop.Components.MeasurePageDesktopComponents;
using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;

public class MeasureCountAlertDialogDesktopViewModel : BaseViewModel
{
    /// <summary>
    /// Every instance of this class acts on the same static dialog instance, so state is shared
    /// across callers.
    /// </summary>
    public static MeasureCountAlertDialogDesktopViewModel Instance { get; } = new MeasureCountAlertDialogDesktopViewModel();

    public void ManageMeasures()
    {
        MeasureCountAlertDialogDesktop.Instance.IsOpen = false;
    }
    
    public void OpenDialog()
    {
        MeasureCountAlertDialogDesktop.Instance.IsOpen = true;
        MeasureCountAlertDialogDesktop.Instance.Show();
    }

    public void CloseDialog()
    {
        MeasureCountAlertDialogDesktop.Instance.IsOpen = false;
    }
}
