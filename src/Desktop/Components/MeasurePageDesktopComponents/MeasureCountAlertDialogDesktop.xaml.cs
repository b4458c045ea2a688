/*
 * Popup warning that too many measures are saved; each button forwards to the shared view model
 * singleton, either closing the dialog or opening measure management.
 */
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.Components.MeasurePageDesktopComponents;

/// <summary>
/// Dialog box to say the user has too many measures saved
/// </summary>
public partial class MeasureCountAlertDialogDesktop : SfPopup
{
    /// <summary>
    /// Shared instance created once when the type is initialised; the public constructor still
    /// allows other instances.
    /// </summary>
    public static MeasureCountAlertDialogDesktop Instance { get; } = new MeasureCountAlertDialogDesktop();

    public MeasureCountAlertDialogDesktop()
    {
        InitializeComponent();
    }

    #region Buttons Click

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        MeasureCountAlertDialogDesktopViewModel.Instance.CloseDialog();
    }

    private void ManageMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasureCountAlertDialogDesktopViewModel.Instance.ManageMeasures();
    }

    #endregion
}
