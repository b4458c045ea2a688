/*
 * Settings page whose tap handlers open sub-pages for pairing, data reset and account settings,
 * each pushed through the Shell only while this page is alone on its own stack.
 */
using VeldeLia.Mobile.Components.GlobalComponents;

namespace VeldeLia.Mobile.Pages.ParametersPages;

public partial class ParametersPage : GradientContentPage
{
    #region Constructor
    public ParametersPage()
    {
        InitializeComponent();

    }
    #endregion

    #region Methods
    void DoseRateUnityChange(object sender, TappedEventArgs e)
    {
    }

    void VallatraWebAppairing(object sender, TappedEventArgs e)
    {
        // A count below 2 means this page is its stack's only entry; once a sub-page is pushed the
        // count rises, so later taps push nothing more.
        if (this.Navigation.NavigationStack.Count < 2)
        {
            Shell.Current.Navigation.PushAsync(new PairingToVallatraWebParametersPage());
        }
    }

    void DatasReset(object sender, TappedEventArgs e)
    {
        if (this.Navigation.NavigationStack.Count < 2)
        {
            Shell.Current.Navigation.PushAsync(new ResetParametersPage());
        }
    }

    void OpenradiationAccount_OnTapped(object sender, TappedEventArgs e)
    {
        if (this.Navigation.NavigationStack.Count < 2)
        {
            Shell.Current.Navigation.PushAsync(new OpenRadiationAccountParametersPage());
        }

    }
    #endregion

}
