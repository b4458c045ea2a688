/*
 * Popup confirming whether to cancel the current measure; both buttons close it through the shared
 * dialog view model, and confirming also switches the main desktop view to a new measures page.
 */
using VeldeLia.Desktop.Pages.MeasuresPages;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsDesktopViewModel;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.Components.MeasureSummaryDesktopComponents;

public partial class CancelMeasureDialogDesktop : SfPopup
{
    public static CancelMeasureDialogDesktop Instance { get; } = new CancelMeasureDialogDesktop();

    public CancelMeasureDialogDesktop()
    {
        InitializeComponent();
    }

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        CancelMeasureDialogDesktopViewModel.Instance.CloseDialog();
    }

    private void ValidButton_Clicked(object sender, EventArgs e)
    {
        CancelMeasureDialogDesktopViewModel.Instance.CloseDialog();

        // Each confirmation builds a new measures page rather than reusing an existing one.
        MainPageDesktopViewModel.Instance.View = new MeasuresPageDesktop();
    }
}
