/*
 * Reads barcodes from the camera, pops itself off the navigation stack and passes the scanned text
 * to the summary view model; the closing flag, reset on each appearance, stops repeated detections
 * from popping twice.
 */
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.VeldeLiaMeasuresPagesViewModels;
using ZXing.Net.Maui;
 
namespace VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;

public partial class QrCodeOrBarCodeMeasurePage : ContentPage
{
	private readonly VeldeLiaMeasureSummaryPageViewModel _summaryPageViewModel;
	private string valueScan = null;
	private bool _isClosing;

	public QrCodeOrBarCodeMeasurePage(VeldeLiaMeasureSummaryPageViewModel veldeLiaMeasureSummaryPageViewModel)
	{
		InitializeComponent();

		_summaryPageViewModel = veldeLiaMeasureSummaryPageViewModel;
        cameraBarcodeReaderView.Options = new BarcodeReaderOptions
		{
			Formats = BarcodeFormats.All,
			AutoRotate = true,
			Multiple = true
		};
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		_isClosing = false;
	}

	protected void BarcodesDetected(object sender, BarcodeDetectionEventArgs e)
	{
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			foreach (var barcode in e.Results)
			{
				// With several results in one event, only the last one's value is kept.
				valueScan = barcode.Value;
			}

			if (!_isClosing && Shell.Current. Navigation.NavigationStack.Count > 2)
			{
				_isClosing = true;
				// The result is handed over only after the pop finishes.
				await Shell.Current.Navigation.PopAsync();
				_summaryPageViewModel.SetVisibleButtonsAndResult(true,valueScan);
			}
		});
	}
}
