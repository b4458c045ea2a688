/*
 * Code-behind for the page summing up one measure: it builds a view model from the measure, binds
 * the page to it and hands button clicks to it. Leaving the page through the back button or the
 * cancel button first checks the measure's Duration against 600: above that the user must confirm,
 * otherwise the page pops at once. Saving needs a non-blank title; without one the entry is
 * flagged, Android scrolls up to it and a snackbar shows the error.
 */
using CommunityToolkit.Maui.Core.Platform;
using Microsoft.Maui;

using VeldeLia.Datas.Measures;
using VeldeLia.Resources.Strings;

using VeldeLia.Mobile.ViewModels.MeasuresViewModels.VeldeLiaMeasuresPagesViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasureSummaryPageComponentsViewModels;

using VeldeLia.Utils;
using VeldeLia.Mobile.Views.GlobalComponents;
using Microsoft.Maui.ApplicationModel;

namespace VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;

public partial class VeldeLiaMeasureSummaryPage : GradientContentPage
{
    /// <summary>
    /// Kept alongside the view model so the leave handlers can read Duration directly.
    /// </summary>
    private readonly VeldeLiaMeasure _measureActual;
    private readonly VeldeLiaMeasureSummaryPageViewModel _pageViewModel;

    public VeldeLiaMeasureSummaryPage(VeldeLiaMeasure measure)
	{
		InitializeComponent();
		// The view model is built before it becomes the BindingContext, so bindings resolve
		// against a ready object.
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
            // Off Android the view scrolls down 250 so the focused editor is not hidden behind the
            // keyboard.
            scrollView.ScrollToAsync(0, 250, true);
        }
    }
    
    protected override bool OnBackButtonPressed()
    {
        // Verifier si une mesure est en cour.
        if (_measureActual.Duration > 600)
        {
            DisplayAlert(AppRes.CancelMeasureDialog_Title_Cancel,AppRes.CancelMeasureDialog_Message_CancelMeasure, AppRes.CancelMeasureDialog_Button_Validate,AppRes.CancelMeasureDialog_Title_Cancel).ContinueWith((t) =>
            {
                // Result is true only when the validate button was pressed; dismissing keeps the
                // user on the page.
                if (t.Result)
                {
                    // Return to the main thread to perform the action after finishing the asynchronous task.
                    MainThread.BeginInvokeOnMainThread(async () => 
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
        
        // Returning true stops the default back navigation, so the page leaves only through the
        // pops above.
        return true;
    }

    private void ScanQrCodeButton_Clicked(object? sender, EventArgs e)
    {
        _pageViewModel.StartQrCodeAndCodeBarScanPage();
    }

    private void ScanBarCodeButton_Clicked(object? sender, EventArgs e)
    {
        _pageViewModel.StartQrCodeAndCodeBarScanPage();
    }

    private async void TakePictureButton_Clicked(object? sender, EventArgs e)
    {
        await _pageViewModel.TakePicture();
    }

    private void SelectPictureButton_Clicked(object? sender, EventArgs e)
    {
        _pageViewModel.SelectPicture();
    }

    private void CancelMeasure(object? sender, EventArgs e)
    {
        if (_measureActual.Duration > 600)
        {
            // Unlike the back button, the cancel button opens the shared cancel dialog instead of
            // a system alert.
            CancelMeasureDialogViewModel.Instance.OpenDialog();
        }
        else
        {
            Shell.Current.Navigation.PopAsync();
        }
        
    }

    private async void SaveMeasureButton_Clicked(object? sender, EventArgs e)
    {
        // Verification du titre de la mesure
        if (string.IsNullOrEmpty(_pageViewModel.MeasureTitle) ||  string.IsNullOrWhiteSpace(_pageViewModel.MeasureTitle))
        {
            _pageViewModel.SetErrorOnEntry();
            
            // Android -> Fait que la remonter jusqu'au titre de la mesure
            if (PlatformChecker.IsAndroid())
            {
                await scrollView.ScrollToAsync(Logo, ScrollToPosition.Start, true);
            }
         
            // Affichage du snackbar
            await SnackbarError.Instance.ShowSnackbar(AppRes.VeldeLiaSummaryPage_Snackbar_MeasureNoTitle);
        }
        else
        {
            // Updater les derniers parametres
            _pageViewModel.SaveMeasure();
        }
    }
}
