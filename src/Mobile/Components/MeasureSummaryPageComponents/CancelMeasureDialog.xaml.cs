/*
 * A Syncfusion popup whose two buttons both close it through the shared view model instance; the
 * confirm button then also pops the current page off the Shell navigation stack.
 */
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsViewModels;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Mobile.Components.MeasureSummaryPageComponents;

public partial class CancelMeasureDialog : SfPopup
{
    public static CancelMeasureDialog Instance { get; } = new();

    public CancelMeasureDialog()
    {
        InitializeComponent();
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        CancelMeasureDialogViewModel.Instance.CloseDialog();
    }

    private void ValidButton_Clicked(object sender, EventArgs e)
    {
        CancelMeasureDialogViewModel.Instance.CloseDialog();

        // The pop is not awaited, so the handler returns before the page leaves the stack.
        Shell.Current.Navigation.PopAsync();
    }
}
