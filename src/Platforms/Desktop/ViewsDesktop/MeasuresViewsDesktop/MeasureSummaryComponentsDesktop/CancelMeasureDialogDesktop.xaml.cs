using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.MeasureSummaryComponentsViewModelsDesktop;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;

/// <summary>
/// Dialog box used to stop the current measure.
/// </summary>
public partial class CancelMeasureDialogDesktop
    : SfPopup
{
    /// <summary>
    /// Gets the instance of a dialog box used to stop the current measure.
    /// </summary>
    public static CancelMeasureDialogDesktop Instance { get; } = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="CancelMeasureDialogDesktop"/> class.
    /// </summary>
    public CancelMeasureDialogDesktop()
    {
        // Builds the popup from its XAML, which also wires the two button handlers below.
        InitializeComponent();
    }

    /// <summary>
    /// Closing is the only effect here, so the current measure and the displayed page are left as
    /// they are.
    /// </summary>
    private void CancelButton_Clicked(
        object sender,
        EventArgs e)
    {
        // Dismiss the dialog box:
        CancelMeasureDialogViewModelDesktop.Instance.CloseDialog();
    }

    /// <summary>
    /// Confirming closes the popup and then shows a newly built measures page, so no state from the
    /// previous view is reused.
    /// </summary>
    private void ValidButton_Clicked(
        object sender,
        EventArgs e)
    {
        // Dismiss the dialog box:
        CancelMeasureDialogViewModelDesktop.Instance.CloseDialog();
        // The measures page desktop is used as the main content page desktop.
        MainPageViewModelDesktop.Instance.View = new MeasuresPageDesktop();
    }
}
