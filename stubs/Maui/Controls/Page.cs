// Stand-in for Microsoft.Maui.Controls.Page / ContentPage (MAUI is not served here): the page lifecycle (OnAppearing and
// OnNavigatedTo when a page is shown, pushed, or revealed by a pop or a tab switch; OnBackButtonPressed) and DisplayAlert, which
// records each alert in Page.DisplayedAlerts and answers with Page.AlertAnswers (a user's taps, set by the host or a test).
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Microsoft.Maui.Controls
{
    /// <summary>An alert the app showed, and the answer it got (true = the accept button; false for a one-button alert).</summary>
    public sealed record DisplayedAlert(string Title, string Message, string Accept, string Cancel, bool Answer);

    public sealed class NavigatedToEventArgs : EventArgs
    {
        internal NavigatedToEventArgs() { }
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page));

        /// <summary>Every alert shown by any page, in order.</summary>
        public static ConcurrentQueue<DisplayedAlert> DisplayedAlerts { get; } = new();

        /// <summary>The answers the user gives to the next two-button alerts, in order (true = accept); when empty, alerts are accepted.</summary>
        public static ConcurrentQueue<bool> AlertAnswers { get; } = new();

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        /// <summary>The stack this page stands in (the tab's, the window's, or a stack of its own when it stands in none).</summary>
        internal PageStack OwnStack { get; set; }

        internal override INavigation NavigationCore => OwnStack ??= new PageStack(this);

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            bool answer = accept != null && (!AlertAnswers.TryDequeue(out var given) || given);
            DisplayedAlerts.Enqueue(new DisplayedAlert(title, message, accept, cancel, answer));
            return Task.FromResult(answer);
        }

        /// <summary>The system back button, as a user presses it: the page may handle it, else it is popped from its stack.</summary>
        public bool SendBackButtonPressed() => OnBackButtonPressed();

        protected virtual bool OnBackButtonPressed()
        {
            var stack = OwnStack;
            if (stack == null || stack.NavigationStack.Count < 2 || stack.Top != this)
                return false;
            _ = stack.PopAsync();
            return true;
        }

        protected virtual void OnAppearing() { }

        protected virtual void OnNavigatedTo(NavigatedToEventArgs args) { }

        /// <summary>The page becomes the one the user sees.</summary>
        internal virtual void SendShown()
        {
            OnAppearing();
            OnNavigatedTo(new NavigatedToEventArgs());
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage),
            propertyChanged: Element.ReplaceLogicalChild);

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }
}
