using VeldeLia.Mobile.Components.MeasureSummaryPageComponents;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsViewModels
{

    /// <summary>
    /// Classe ViewModel associée à la boîte de dialogue d'annulation d'une mesure
    /// </summary>
    public class CancelMeasureDialogViewModel : BaseViewModel
    {
        /// <summary>
        /// Singleton du ViewModel
        /// </summary>
        public static CancelMeasureDialogViewModel Instance { get; } = new CancelMeasureDialogViewModel();

        /// <summary>
        /// Ouvre la boîte de dialogue
        /// </summary>
        public void OpenDialog()
        {
            // IsOpen is raised before Show is called; CloseDialog only clears this flag on the
            // same shared dialog instance.
            CancelMeasureDialog.Instance.IsOpen = true;
            CancelMeasureDialog.Instance.Show(false);
        }

        /// <summary>
        /// Ferme la boîte de dialogue
        /// </summary>
        public void CloseDialog()
        {
            CancelMeasureDialog.Instance.IsOpen = false;
        }
    }
}
