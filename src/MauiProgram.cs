/*
 * Configures and builds the MAUI host: it registers App as the application, adds Syncfusion, the
 * Community Toolkit and the barcode reader, and loads the bundled fonts.
 */
namespace VeldeLia;

using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using Syncfusion.Maui.Core.Hosting;
using ZXing.Net.Maui;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
           .UseMauiApp<App>()
           .ConfigureSyncfusionCore()
           .UseMauiCommunityToolkitCore()
           .UseMauiCommunityToolkit(options =>
            {
                // Lets the toolkit's Snackbar show on Windows as well.
                options.SetShouldEnableSnackbarOnWindows(true);
            })
           .UseBarcodeReader()
           .ConfigureFonts(fonts =>
            {
                // Each font file is registered under an alias that XAML can name as FontFamily.
                fonts.AddFont("LatoBold.ttf", "LatoBold");
                fonts.AddFont("LatoBlack.ttf", "LatoBlack");
                fonts.AddFont("LatoRegular.ttf", "LatoRegular");
                fonts.AddFont("TitilliumWebBold.ttf", "TitilliumWebBold");
                fonts.AddFont("TitilliumWebRegular.ttf", "TitilliumWebRegular");
                fonts.AddFont("TitilliumWebSemiBold.ttf", "TitilliumWebSemiBold");
            });

        return builder.Build();
    }
}
