/*
 * Shows short informational messages as a CommunityToolkit snackbar through one shared instance.
 * Its single method builds the styling for the current device type, creates a snackbar with no
 * action, and awaits showing it.
 */
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace VeldeLia.Mobile.Views.GlobalComponents
{
    #region Mensajes_Informacion
    public class InformationSnackbar
    {
        /// <summary>
        /// Created once and shared, so callers use
        /// InformationSnackbar.Instance.ShowSnackbar(message).
        /// </summary>
        public static InformationSnackbar Instance { get; } = new InformationSnackbar();

        public async Task ShowSnackbar(string message)
        {
            var cancellationTokenSource = new CancellationTokenSource();

            SnackbarOptions snackbarOptions;
            // Phones get a 12-point font and other idioms such as tablets or desktops get 15; all
            // other options match.
            if (DeviceInfo.Current.Idiom == DeviceIdiom.Phone)
            {
                snackbarOptions = new SnackbarOptions
                {
                    BackgroundColor = Color.FromArgb("#334C65"),
                    TextColor = Colors.White,
                    CornerRadius = 5,
                    Font = Microsoft.Maui.Font.SystemFontOfSize(12)
                };
            }
            else
            {
                snackbarOptions = new()
                {
                    BackgroundColor = Color.FromArgb("#334C65"),
                    TextColor = Colors.White,
                    CornerRadius = 5,
                    Font = Microsoft.Maui.Font.SystemFontOfSize(15)
                };
            }

            // A null action and an empty action text give a snackbar with no usable button, shown
            // for 4 seconds.
            var snackbar = CommunityToolkit.Maui.Alerts.Snackbar.Make
                (message, null, "", System.TimeSpan.FromSeconds(4), snackbarOptions);

            await snackbar.Show(cancellationTokenSource.Token);
        }
    }
    #endregion
}
