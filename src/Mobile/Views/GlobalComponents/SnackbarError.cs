/*
 * Shows a message in a toolkit snackbar with fixed error styling, reached through one shared
 * static instance. Options are chosen by device type, then the snackbar is shown for three seconds
 * and awaited.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

namespace VeldeLia.Mobile.Views.GlobalComponents;

public class SnackbarError
{
    public static SnackbarError Instance { get; } = new();

    public async Task ShowSnackbar(string message)
    {
        CancellationTokenSource cancellationTokenSource = new();
        SnackbarOptions snackbarOptions;
        // Phones get font size 12 and every other idiom, such as tablet or desktop, gets 15;
        // colors and corner radius are the same in both branches.
        if (DeviceInfo.Current.Idiom == DeviceIdiom.Phone)
        {
            snackbarOptions = new SnackbarOptions
            {
                BackgroundColor = Color.FromArgb("#fc616b"),
                TextColor = Colors.White,
                CornerRadius = new CornerRadius(5),
                Font = Microsoft.Maui.Font.SystemFontOfSize(12),
            };
        }
        else 
        {
            snackbarOptions = new SnackbarOptions
            {
                BackgroundColor = Color.FromArgb("#fc616b"),
                TextColor = Colors.White,
                CornerRadius = new CornerRadius(5),
                Font = Microsoft.Maui.Font.SystemFontOfSize(15),
            };
        }
        await Snackbar.Make(message,null,"",TimeSpan.FromSeconds(3),snackbarOptions).Show(cancellationTokenSource.Token);
    }
}
