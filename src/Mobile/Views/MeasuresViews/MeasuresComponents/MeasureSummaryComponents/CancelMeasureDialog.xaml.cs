/*
 * Popup that asks the user to confirm leaving the current page: both buttons close it through the
 * shared CancelMeasureDialogViewModel instance, and only the confirm button then pops the page
 * from the Shell navigation stack.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureSummaryPageComponentsViewModels;
using Syncfusion.Maui.Popup;
using VeldeLia.Mobile.ViewModels.SensorsViewModels.SensorsComponentsViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureSummaryComponents
{
    public partial class CancelMeasureDialog : SfPopup
    {
        /// <summary>
        /// Single shared popup created when the type initializes; the public constructor still
        /// allows other instances.
        /// </summary>
        public static CancelMeasureDialog Instance { get; } = new CancelMeasureDialog();

        public CancelMeasureDialog()
        {
            InitializeComponent();
        }

        private void CancelButton_Clicked(System.Object sender, EventArgs e)
        {
            CancelMeasureDialogViewModel.Instance.CloseDialog();
        }

        private void ValidButton_Clicked(System.Object sender, EventArgs e)
        {
            CancelMeasureDialogViewModel.Instance.CloseDialog();
            // The dialog is closed first, and the pop is not awaited, so the handler returns
            // before navigation finishes.
            Shell.Current.Navigation.PopAsync();
        }
    }
}
