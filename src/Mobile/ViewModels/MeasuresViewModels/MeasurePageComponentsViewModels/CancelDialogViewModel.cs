/*
 * Opens or closes the shared CancelDialog popup by setting its IsOpen flag through a single static
 * instance of this view model.
 */
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;

public class CancelDialogViewModel
{
    public static CancelDialogViewModel Instance { get; } = new CancelDialogViewModel();

    public void OpenDialog()
    {
        CancelDialog.Instance.IsOpen = true;
        CancelDialog.Instance.Show(false);
    }

    public void CloseDialog()
    {
        CancelDialog.Instance.IsOpen = false;
    }
}
