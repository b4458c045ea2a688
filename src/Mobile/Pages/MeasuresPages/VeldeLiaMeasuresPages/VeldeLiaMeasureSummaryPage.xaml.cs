/*
 * Code-behind for a measure summary page: it builds its view model from the given measure, binds
 * to it, and forwards the scan and picture buttons to it. Back and cancel leave at once when the
 * measure's Duration is 600 or less; otherwise the user must confirm first. Saving requires a
 * non-blank title.
 */
using CommunityToolkit.Maui.Core.Platform;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.Settings;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasureSummaryPageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.PagesViewModels.VeldeLiaMeasuresPagesViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils;

namespace VeldeLia.Mobile.Pages.MeasuresPages.VeldeLiaMeasuresPages;

public partial class VeldeLiaMeasureSummaryPage : GradientContentPage
{
    private readonly VeldeLiaMeasureSummaryPageViewModel _pageViewModel;
    /// <summary>
    /// Kept beside the view model so back and cancel can read Duration directly.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;
    public VeldeLiaMeasureSummaryPage(VeldeLiaMeasure measure)
    {
        InitializeComponent();
        _pageViewModel = new VeldeLiaMeasureSummaryPageViewModel(measure);
        _measureActual = measure;
        BindingContext = _pageViewModel;
    }

    private void EditorEntry_Focused(object sender, FocusEventArgs e)
    {
        if (PlatformChecker.IsAndroid())
        {
            EditorEntry.IsSoftKeyboardShowing();
        }
        else
        {
            // Non-Android platforms scroll the view to y = 250, animated, when the editor gains
            // focus.
            scrollView.ScrollToAsync(0, 250, true);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true at the end marks the back press as handled, so the platform's default
        // navigation never runs in either branch.
        if (_measureActual.Duration > 600)
        {
            DisplayAlert(AppRes.CancelMeasureDialog_Title_Cancel,
                AppRes.CancelMeasureDialog_Message_CancelMeasure,
                AppRes.CancelMeasureDialog_Button_Validate,
                AppRes.CancelMeasureDialog_Title_Cancel).ContinueWith((result) =>
                {
                    // The result is true only when the accept button is tapped. ContinueWith can
                    // run off the UI thread, so the pop is sent back to the main thread.
                    if (result.Result)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Navigation.PopAsync();
                        });
                    }
                });
        }
        else
        {
            Shell.Current.Navigation.PopAsync();
        }
        return true;
    }

    private void ScanQrCodeButton_Clicked(object sender, EventArgs e)
    {
        _pageViewModel.StartQrCodeAndCodeBarScanPage();
    }

    private void ScanBarCodeButton_Clicked(object sender, EventArgs e)
    {
        // This is the same call as the QR button, so both buttons open one scan page.
        _pageViewModel.StartQrCodeAndCodeBarScanPage();
    }

    private async void TakePictureButton_Clicked(object sender, EventArgs e)
    {
        await _pageViewModel.TakePicture();
    }

    private void SelectPictureButton_Clicked(object sender, EventArgs e)
    {
        _pageViewModel.SelectPicture();
    }

    private void CancelMeasure(object sender, EventArgs e)
    {
        if (_measureActual.Duration > 600)
        {
            // Long measures use the shared cancel dialog here, not the alert used by the back
            // button.
            CancelMeasureDialogViewModel.Instance.OpenDialog();
        }
        else
        {
            Shell.Current.Navigation.PopAsync();
        }
    }

    private async void SaveMeasureButton_Clicked(object sender, EventArgs e)
    {
        // A null, empty or whitespace-only title flags the entry. On Android the view then scrolls
        // up to Logo, and an error snackbar appears.
        if (string.IsNullOrEmpty(_pageViewModel.MeasureTitle) || string.IsNullOrWhiteSpace(_pageViewModel.MeasureTitle))
        {
            _pageViewModel.SetErrorOnEntry();
            if (PlatformChecker.IsAndroid())
            {
                await scrollView.ScrollToAsync(Logo, ScrollToPosition.Start, true);
            }
            await SnackbarError.Instance.ShowSnackbar(AppRes.VeldeLiaSummaryPage_Snackbar_MeasureNoTitle);
        }
        else
        {
            _pageViewModel.SaveMeasure();
        }
    }
}
