/*
 * Reads barcodes from the camera and turns the first detected value into a licence for pairing
 * with the web service. Detection events queue main-thread work that either stores the licence
 * (popping the page when the stack holds more than two pages) or shows an error snackbar. After
 * one second, the stored licence is paired once.
 */
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Views;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Services;
using VeldeLia.Resources.Strings;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ZXing.Net.Maui;

namespace VeldeLia.Mobile.Pages.ParametersPages;

public partial class ScannerPairingToVallatraWebParametersPage : ContentPage
{
    private LicenceVallatraWeb _licence;
    
    /// <summary>
    /// Set after the first pairing call so later detections of the same code don't pair again.
    /// </summary>
    private bool IsAlreadyScan;

    public ScannerPairingToVallatraWebParametersPage()
    {
        InitializeComponent();
        cameraBarcodeReaderView.Options = new BarcodeReaderOptions
        {
            Formats = BarcodeFormats.All,
            AutoRotate = true,
            Multiple = true
        };
        IsAlreadyScan = false;
    }
    protected async void QrCodeDetected(object sender, BarcodeDetectionEventArgs e)
    {
        // Not awaited, so the method reaches the delay while this block is still queued.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (e.Results.Any() && e.Results[0].Value != null)
            {
                _licence = new LicenceVallatraWeb(e.Results.First().Value);
                if (Shell.Current.Navigation.NavigationStack.Count > 2)
                {
                    ParametersPageViewModel.Instance.UpdatePairingToVallatraWeb();
                    await Shell.Current.Navigation.PopAsync();
                }
            }
            else
            {
                await InformationSnackbar.Instance.ShowSnackbar(AppRes.ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Empty);
            }
        });

        // Gives the queued block time to set _licence; if it hasn't run yet, this event pairs
        // nothing.
        await Task.Delay(1000);
        if (_licence != null && !IsAlreadyScan)
        {
            VallatraWebService.Instance.AppairVeldeLiaToVallatraWeb(_licence);
            IsAlreadyScan = true;
        }
    }
}
