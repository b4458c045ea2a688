/*
 * Shared view model for the reset confirmation dialog; it opens and closes the dialog and can run
 * all six reset steps of ResetParametersPageViewModel.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.Views.ParametersViews.ParametersComponents;


namespace VeldeLia.Mobile.ViewModels.ParametersViewModels
{
    public class ResetDialogViewModel : BaseViewModel
    {
        public static ResetDialogViewModel Instance { get; } = new ResetDialogViewModel();

        #region Reset All Settings

        /// <summary>
        /// Runs every reset step regardless of the reset page checkboxes, in the same order the
        /// page uses for checked items.
        /// </summary>
        public void ResetAllSettings()
        {
            ResetParametersPageViewModel.Instance.ResetMeasureList();
            ResetParametersPageViewModel.Instance.ResetGraphs(); 
            ResetParametersPageViewModel.Instance.ResetMeasureSettings(); 
            ResetParametersPageViewModel.Instance.ResetOpenRadiationSettings(); 
            ResetParametersPageViewModel.Instance.ResetVallatraWebSettings(); 
            ResetParametersPageViewModel.Instance.ResetLastConnectedSensor(); 
        }

        #endregion //Reset All Settings.

        #region Enable/Disable Reset Dialog

        public void OpenDialog()
        {
            // IsOpen is set before Show(false) is called. The dialog itself defines what the false
            // argument selects.
            ResetDialog.Instance.IsOpen = true;
            ResetDialog.Instance.Show(false);
        }

        public void CloseDialog()
        {
            ResetDialog.Instance.IsOpen = false;
        }

        #endregion
    }
}
