// Stand-in for CommunityToolkit.Maui's alerts (Toast, Snackbar, SnackbarOptions, ToastDuration) - not served here. Nothing pops up: each
// alert that is shown is recorded in Toast.Shown / Snackbar.Shown, which tests and the host read.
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

    public interface IAlert
    {
        Task Show(CancellationToken token = default);
    }

    public interface IToast : IAlert
    {
        string Text { get; }
        ToastDuration Duration { get; }
        double TextSize { get; }
    }

    public interface ISnackbar : IAlert
    {
        string Text { get; }
        Action Action { get; }
        string ActionButtonText { get; }
        TimeSpan Duration { get; }
        SnackbarOptions VisualOptions { get; }
        IView Anchor { get; }
    }

    public class SnackbarOptions
    {
        public Color BackgroundColor { get; set; }
        public Color TextColor { get; set; }
        public Color ActionButtonTextColor { get; set; }
        public CornerRadius CornerRadius { get; set; }
        public Microsoft.Maui.Font Font { get; set; }
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    /// <summary>The alerts shown so far, oldest first (thread-safe).</summary>
    public abstract class AlertLog<T> where T : IAlert
    {
        static readonly List<T> _shown = new();

        public static IReadOnlyList<T> Shown
        {
            get { lock (_shown) return _shown.ToArray(); }
        }

        public static void ClearShown()
        {
            lock (_shown) _shown.Clear();
        }

        public Task Show(CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            lock (_shown) _shown.Add((T)(object)this);
            return Task.CompletedTask;
        }
    }

    public class Toast : AlertLog<IToast>, IToast
    {
        public string Text { get; init; }
        public ToastDuration Duration { get; init; }
        public double TextSize { get; init; }

        public static IToast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14) =>
            new Toast { Text = message, Duration = duration, TextSize = textSize };
    }

    public class Snackbar : AlertLog<ISnackbar>, ISnackbar
    {
        public string Text { get; init; }
        public Action Action { get; init; }
        public string ActionButtonText { get; init; }
        public TimeSpan Duration { get; init; }
        public SnackbarOptions VisualOptions { get; init; }
        public IView Anchor { get; init; }

        public static ISnackbar Make(string message, Action action = null, string actionButtonText = "OK", TimeSpan? duration = null,
            SnackbarOptions visualOptions = null, IView anchor = null) =>
            new Snackbar
            {
                Text = message, Action = action, ActionButtonText = actionButtonText, Duration = duration ?? TimeSpan.FromSeconds(3),
                VisualOptions = visualOptions ?? new SnackbarOptions(), Anchor = anchor,
            };
    }
}
