/*
 * Settings page that opens one detail page per tapped row and shows the app's name, version and
 * build in a label. The constructor builds the XAML layout before writing the version text, so the
 * label exists when it is filled. Each tap handler pushes its page through Shell navigation.
 */
using VeldeLia.Mobile.Views.GlobalComponents;

namespace VeldeLia.Mobile.Views.ParametersViews;

public partial class ParametersPage : GradientContentPage
{
    public ParametersPage()
    {
        InitializeComponent();
        DisplayAppVersion();
    }

    void BackgroundNoise(object sender, TappedEventArgs e)
    {
        // A page is pushed only while the stack holds fewer than two pages, so extra taps while a
        // detail page is open add no second copy. The other handlers use the same guard.
        if (Navigation.NavigationStack.Count < 2)
            Shell.Current.Navigation.PushAsync(new BackgroundNoiseParameterPage());
    }

    void VallatraWebAppairing(object sender, TappedEventArgs e)
    {
        if (Navigation.NavigationStack.Count < 2)
            Shell.Current.Navigation.PushAsync(new VallatraWebParametersPage());
    }

    void OpenradiationAccount_OnTapped(object sender, TappedEventArgs e)
    {
        if (Navigation.NavigationStack.Count < 2)
            Shell.Current.Navigation.PushAsync(new OpenRadiationAccountParametersPage());
    }

    void DatasReset(object sender, TappedEventArgs e)
    {
        if (Navigation.NavigationStack.Count < 2)
            Shell.Current.Navigation.PushAsync(new ResetParametersPage());
    }
    #region Methods
    void DisplayAppVersion()
    {
        VersionTracking.Track();
        var version = VersionTracking.CurrentVersion;
        var build = VersionTracking.CurrentBuild;
        string name = AppInfo.Name;
        // For example, name "App", version "1.2" and build "7" give "App - Version: 1.2 (Build
        // 7)".
        AppVersionLabel.Text = $"{name} - Version: {version} (Build {build})";
    }

    #endregion
}
