using VeldeLia.Mobile.Components.MeasuresPageComponents;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels;

/// <summary>
/// Classe ViewModel associé a la boîte dialogue d'avertissement du nombre max de mesures atteint
/// </summary>
public class NumberMeasureAlertDialogViewModel
{
    /// <summary>
    /// Singleton du ViewModel
    /// </summary>
    public static NumberMeasureAlertDialogViewModel Instance { get; } = new NumberMeasureAlertDialogViewModel();

    /// <summary>
    /// Ferme la boite de dialogue d'avertissement pour gérer les mesures
    /// </summary>
    public void ManageMeasures()
    {
        // This only clears IsOpen, exactly as CloseDialog does; nothing else happens here before
        // the measures are managed.
        NumberMeasureAlertDialog.Instance.IsOpen = false;
    }

    /// <summary>
    /// Ouvre la boite de dialogue d'avertissement
    /// </summary>
    public void OpenDialog()
    {
        // The flag is set before Show, and both act on the single shared dialog instance.
        NumberMeasureAlertDialog.Instance.IsOpen = true;
        NumberMeasureAlertDialog.Instance.Show(false);
    }

    /// <summary>
    /// Ferme la boite de dialogue d'avertissement
    /// </summary>
    public void CloseDialog()
    {
        NumberMeasureAlertDialog.Instance.IsOpen = false;
    }
}
