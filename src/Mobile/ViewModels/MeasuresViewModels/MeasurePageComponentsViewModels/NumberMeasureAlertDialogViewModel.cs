/*
 * Opens and closes the shared NumberMeasureAlertDialog popup through its IsOpen flag.
 * ManageMeasures and CloseDialog do the same thing: each only sets IsOpen to false.
 */
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;

public class NumberMeasureAlertDialogViewModel
{
    public static NumberMeasureAlertDialogViewModel Instance { get; } = new NumberMeasureAlertDialogViewModel();

    public void ManageMeasures()
    {
        NumberMeasureAlertDialog.Instance.IsOpen = false;
    }

    public void OpenDialog()
    {
        NumberMeasureAlertDialog.Instance.IsOpen = true;
        NumberMeasureAlertDialog.Instance.Show(false);
    }

    public void CloseDialog()
    {
        NumberMeasureAlertDialog.Instance.IsOpen = false;
    }
}
