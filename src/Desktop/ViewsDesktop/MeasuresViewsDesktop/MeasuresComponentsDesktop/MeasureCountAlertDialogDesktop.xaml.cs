/*
 * Popup dialog whose two button handlers hand the work to the shared
 * MeasureCountAlertDialogViewModelDesktop instance, either closing the dialog or calling
 * ManageMeasures.
 */
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasuresComponentsViewModelsDesktop;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;

public partial class MeasureCountAlertDialogDesktop : SfPopup
{
    /// <summary>
    /// One shared popup built when the type is first used; the public constructor still allows
    /// creating separate instances.
    /// </summary>
    public static MeasureCountAlertDialogDesktop Instance { get; } = new();

    public MeasureCountAlertDialogDesktop()
    {
        InitializeComponent();
    }

    void CancelButton_Clicked(object sender, EventArgs e)
    {
        MeasureCountAlertDialogViewModelDesktop.Instance.CloseDialog();
    }

    void ManageMeasureButton_Clicked(object sender, EventArgs e)
    {
        MeasureCountAlertDialogViewModelDesktop.Instance.ManageMeasures();
    }
}
