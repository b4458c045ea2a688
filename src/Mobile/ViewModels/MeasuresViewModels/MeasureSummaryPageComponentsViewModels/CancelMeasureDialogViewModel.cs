/*
 * Opens and closes the shared CancelMeasureDialog popup through its IsOpen flag, using a single
 * static instance that also inherits the property-change plumbing of BaseViewModel.
 */
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureSummaryPageComponentsViewModels
{
    public class CancelMeasureDialogViewModel : BaseViewModel
    {
        public static CancelMeasureDialogViewModel Instance { get; } = new CancelMeasureDialogViewModel();

        public void OpenDialog()
        {
            CancelMeasureDialog.Instance.IsOpen = true;
            CancelMeasureDialog.Instance.Show(false);
        }

        public void CloseDialog()
        {
            CancelMeasureDialog.Instance.IsOpen = false;
        }
    }
}
