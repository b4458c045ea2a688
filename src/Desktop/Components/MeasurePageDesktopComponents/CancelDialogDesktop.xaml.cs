/*
 * Popup confirming a measure cancellation; its handlers only forward to shared view model
 * singletons, which close it and, on confirmation, cancel the open radiation measure.
 */
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;
using Syncfusion.Maui.Popup;

namespace VeldeLia.Desktop.Components.MeasurePageDesktopComponents;

/// <summary>
/// Dialog box to ask for cancel a measure
/// </summary>
public partial class CancelDialogDesktop : SfPopup
{
    public static CancelDialogDesktop Instance { get; } = new CancelDialogDesktop();

    public CancelDialogDesktop()
    {
        InitializeComponent();
    }

    #region Buttons Click

    private void CancelButton_Clicked(object sender, EventArgs e)
    {
        CancelDialogDesktopViewModel.Instance.CloseDialog();
    }

    private void ValidButton_OnClicked(object sender, EventArgs e)
    {
        MeasuresPageDesktopViewModel.Instance.CancelOpenRadiationMeasure();
        CancelDialogDesktopViewModel.Instance.CloseDialog();
        // Built fresh after the cancel call rather than reusing the old view, so the page is
        // created once the open measure is cancelled.
        MainPageDesktopViewModel.Instance.View = new Pages.MeasuresPages.MeasuresPageDesktop();
    }

    #endregion
}
