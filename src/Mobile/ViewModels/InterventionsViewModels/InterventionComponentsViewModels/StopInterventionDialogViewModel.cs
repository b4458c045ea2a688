/*
 * Singleton that opens and closes the stop-intervention dialog by setting state on the dialog
 * view's own shared instance.
 */
using VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

namespace VeldeLia.Mobile.ViewModels.InterventionsViewModels.InterventionComponentsViewModels;

public class StopInterventionDialogViewModel
{
    //Instance
    public static StopInterventionDialogViewModel Instance { get; } = new StopInterventionDialogViewModel();
    
    //Dialog
    public void OpenDialog()
    {
        StopInterventionDialog.Instance.IsOpen = true;
        StopInterventionDialog.Instance.Show();
    }

    /// <summary>
    /// Closing only resets the IsOpen flag, while OpenDialog also calls Show.
    /// </summary>
    public void CloseDialog()
    {
        StopInterventionDialog.Instance.IsOpen = false;
    }
}
