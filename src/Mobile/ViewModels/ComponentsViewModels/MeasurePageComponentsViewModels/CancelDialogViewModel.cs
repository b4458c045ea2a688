using VeldeLia.Mobile.Components.MeasuresPageComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels;

/// <summary>
/// Classe ViewModel associé à la boite de dialogue d'abandon de la mesure
/// </summary>
public class CancelDialogViewModel
{
    /// <summary>
    /// Singleton du ViewModel
    /// </summary>
    public static CancelDialogViewModel Instance { get; } = new CancelDialogViewModel();

    /// <summary>
    /// Ouvre la boîte de dialogue
    /// </summary>
    public void OpenDialog()
    {
        // IsOpen is raised before Show is called, and CloseDialog only clears this same flag on
        // the shared dialog instance.
        CancelDialog.Instance.IsOpen = true;
        CancelDialog.Instance.Show(false);
    }

    /// <summary>
    /// Ferme la boîte de dialogue
    /// </summary>
    public void CloseDialog()
    {
        CancelDialog.Instance.IsOpen = false;
    }
}
