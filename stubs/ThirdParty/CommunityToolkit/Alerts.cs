// Stand-in for CommunityToolkit.Maui's alerts (Toast, Snackbar, SnackbarOptions, ToastDuration) - not served here. Nothing pops up: each
// alert that is shown is recorded, with its text, in Toast.Shown / Snackbar.Shown, which tests and the host read.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration { Short, Long }

    /// <summary>How the app asks a snackbar to look (nothing is drawn).</summary>
    public class SnackbarOptions
    {
        public Color BackgroundColor { get; set; }
        public Color TextColor { get; set; }
        public CornerRadius CornerRadius { get; set; }
        public Microsoft.Maui.Font Font { get; set; }
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    /// <summary>An alert with its text; the alerts shown so far are kept, oldest first (thread-safe).</summary>
    public abstract class AlertLog<T> where T : AlertLog<T>
    {
        static readonly List<T> _shown = new();

        public static IReadOnlyList<T> Shown
        {
            get { lock (_shown) return _shown.ToArray(); }
        }

        public string Text { get; init; }

        public Task Show(CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            lock (_shown) _shown.Add((T)this);
            return Task.CompletedTask;
        }
    }

    /// <summary>The duration and text size are the OS's to apply; only the text is kept.</summary>
    public class Toast : AlertLog<Toast>
    {
        public static Toast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) => new() { Text = message };
    }

    /// <summary>The action button, duration and look are the OS's to apply; only the text is kept.</summary>
    public class Snackbar : AlertLog<Snackbar>
    {
        public static Snackbar Make(string message, Action action = null, string actionButtonText = "OK", TimeSpan? duration = null,
            SnackbarOptions visualOptions = null) => new() { Text = message };
    }
}
