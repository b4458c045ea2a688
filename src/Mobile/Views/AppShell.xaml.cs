using VeldeLia.Mobile.ViewModels;

namespace VeldeLia.Mobile.Views;

/// <summary>
/// Mobile UI: the tabs of the app. The Intervention tab takes the place of the Measures tab in intervention mode.
/// </summary>
public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
        BindingContext = AppShellViewModel.Instance;
    }
}
