/*
 * Starts a single-instance app, picks a desktop or shell main page by platform, and gives each
 * window a minimum size.
 */
using System.Reflection;
using VeldeLia.Desktop;
using VeldeLia.Mobile.Views;
using VeldeLia.Utils;
using Syncfusion.Licensing;
using Syncfusion.Maui.Themes;

namespace VeldeLia;

public partial class App : Application
{
    /// <summary>
    /// Named after the entry assembly, so every running copy of the app shares this one mutex.
    /// </summary>
    private static Mutex mutex = new Mutex(true, Assembly.GetEntryAssembly().GetName().Name);

    public App()
    {
        // A zero timeout returns at once; false means another process holds the mutex, so this
        // copy exits.
        if (!mutex.WaitOne(TimeSpan.Zero, true))
        {
            Current.Quit();
            Environment.Exit(0);
        }
        
        SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
        InitializeComponent();
        
        if (PlatformChecker.IsWindows() || PlatformChecker.IsMac())
        {
            MainPage = new MainPageDesktop();
        }
        else
        {
            MainPage = new AppShell();
        }

        UserAppTheme = AppTheme.Light;
    }
    
    protected override Window CreateWindow(IActivationState activationState)
    {
        Window window = base.CreateWindow(activationState);
        window.MinimumHeight = 400;
        window.MinimumWidth = 800;
        return window;
    }
}
