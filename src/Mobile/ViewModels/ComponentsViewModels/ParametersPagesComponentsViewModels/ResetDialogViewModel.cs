using VeldeLia.Mobile.Components.ParametersPageComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.ParametersPagesComponentsViewModels
{
    /// <summary>
    /// Classe ViewModel associee a l'alert box de reinitialisation des parametres de sauvegarde
    /// </summary>
    public class ResetDialogViewModel : BaseViewModel
    {
        /// <summary>
        /// Singleton du ViewModel
        /// </summary>
        public static ResetDialogViewModel Instance { get; } = new ResetDialogViewModel();

        /// <summary>
        /// Reinitialise tous les parametres dans la BDD
        /// </summary>
        public void ResetAllSettings()
        {
            // The resets run one after another on the shared ParametersPageViewModel. An exception
            // in one stops all the later ones, so this order decides which settings are left
            // unchanged after a failure.
            ParametersPageViewModel.Instance.ResetMeasureList();
            ParametersPageViewModel.Instance.ResetGraphs();
            ParametersPageViewModel.Instance.ResetMeasureSettings();
            ParametersPageViewModel.Instance.ResetOpenRadiationSettings();
            ParametersPageViewModel.Instance.ResetVallatraWebSettings();
            ParametersPageViewModel.Instance.ResetLastConnectedSensor();
        }

        /// <summary>
        /// Ouvre la boîte de confirmation de reinitialisation des parametres de sauvegarde
        /// </summary>
        public void OpenDialog()
        {
            // IsOpen is raised before Show, and CloseDialog only clears this flag.
            ResetDialog.Instance.IsOpen = true;
            ResetDialog.Instance.Show(false);
        }

        /// <summary>
        /// Ferme la boîte de confirmation de reinitialisation des parametres de sauvegarde
        /// </summary>
        public void CloseDialog()
        {
            ResetDialog.Instance.IsOpen = false;
        }

    }

}
