// Stand-in for Microsoft.Maui.Controls.Application / Window and Microsoft.Maui.IActivationState (MAUI is not served here).
// The platform's part (create the window, show its page) is Application.ActivateWindow(), called by the host.
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;

namespace Microsoft.Maui
{
    /// <summary>What the platform hands to CreateWindow (nothing here).</summary>
    public interface IActivationState { }
}

namespace Microsoft.Maui.Controls
{
    public class Application : Element
    {
        readonly List<Window> _windows = new();
        ResourceDictionary _resources;
        Page _mainPage;

        public Application() => Current = this;

        public static Application Current { get; set; }

        public ResourceDictionary Resources
        {
            get => _resources ??= new ResourceDictionary();
            set => _resources = value;
        }

        /// <summary>The page of the main window (setting it replaces what an open window shows).</summary>
        public Page MainPage
        {
            get => _mainPage;
            set
            {
                _mainPage = value;
                if (_windows.Count > 0)
                    _windows[0].Page = value;
            }
        }

        public AppTheme UserAppTheme { get; set; }

        /// <summary>Closes the app's windows.</summary>
        public void Quit()
        {
            foreach (var window in _windows)
                RemoveLogicalChild(window);
            _windows.Clear();
        }

        protected virtual Window CreateWindow(IActivationState activationState) => new Window(MainPage);

        /// <summary>What the platform does when the app starts (call it on the main thread): calls CreateWindow, opens the window
        /// and shows its page (OnAppearing, OnNavigatedTo).</summary>
        public Window ActivateWindow(IActivationState activationState = null)
        {
            var window = CreateWindow(activationState);
            _windows.Add(window);
            AddLogicalChild(window);
            window.Activate();
            return window;
        }
    }

    public class Window : Element
    {
        Page _page;
        bool _activated;

        public Window(Page page) => Page = page;

        public double MinimumWidth { get; set; } = -1;
        public double MinimumHeight { get; set; } = -1;

        /// <summary>The page the window shows.</summary>
        public Page Page
        {
            get => _page;
            set
            {
                if (_page == value)
                    return;
                if (_page is Shell oldShell)
                    oldShell.IsShown = false;
                RemoveLogicalChild(_page);
                _page = value;
                AddLogicalChild(value);
                if (_activated)
                    Show();
            }
        }

        internal void Activate()
        {
            _activated = true;
            Show();
        }

        void Show()
        {
            var page = _page;
            if (page == null)
                return;
            if (page is Shell)
            {
                page.SendShown();
                return;
            }
            var stack = (PageStack)page.Navigation;
            stack.IsShown = () => _activated && _page == page;
            stack.Top.SendShown();
        }
    }
}
