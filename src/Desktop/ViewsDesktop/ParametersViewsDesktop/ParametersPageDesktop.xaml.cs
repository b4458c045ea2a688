/*
 * Code-behind for the desktop settings page that shows the app name and version, and whose tap
 * handlers replace the shared main view model's View with a new settings sub-page.
 */
namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;

using Microsoft.Maui.ApplicationModel;
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Mobile.Views.ParametersViews.ParametersComponents;
using VeldeLia.Resources.Strings;
using static Microsoft.Maui.ApplicationModel.Permissions;

public partial class ParametersPageDesktop
{
    public ParametersPageDesktop()
    {
        this.InitializeComponent();

        // Runs after InitializeComponent because it writes to AppVersionLabel, which only exists
        // once the XAML is loaded.
        this.DisplayAppVersion();
    }


    // USER METHODS ==========================================================================================================================
    #region

    private void VallatraWebAppairing(object sender, TappedEventArgs e)
    {
        // Each tap builds a fresh page instance, so a sub-page's state is not kept between visits.
        MainPageViewModelDesktop.Instance.View = new VallatraWebParametersPageDesktop();
    }

    private void BackgroundNoise(object sender, TappedEventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new BackgroundNoiseParameterPageDesktop();
    }

    private void DatasReset(object sender, TappedEventArgs e)
    {

        MainPageViewModelDesktop.Instance.View = new ResetParametersPageDesktop();
    }

    private void OpenRadiationParameters_OnTapped(object sender, TappedEventArgs e)
    {
        MainPageViewModelDesktop.Instance.View = new OpenRadiationAccountParameterPageDesktop();
    }


    private void DisplayAppVersion()
    {

        // Track registers the running version with VersionTracking before its properties are read.
        VersionTracking.Track();

        var versionNumber = VersionTracking.CurrentVersion;

        var build = VersionTracking.CurrentBuild;

        var appName = AppInfo.Name;

        // For example, name "App" and version "1.2.0" produce "App - Version: 1.2.0".
        this.AppVersionLabel.Text = $"{appName} - Version: {versionNumber}";
    }
}
#endregion
