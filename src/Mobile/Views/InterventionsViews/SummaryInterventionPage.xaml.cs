/*
 * Intervention summary page bound to the shared intervention view model; cancel pops the page and
 * validate hands ending the intervention to that view model.
 */
using CommunityToolkit.Maui.Core.Platform;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Utils;

namespace VeldeLia.Mobile.Views.InterventionsViews;

public partial class SummaryInterventionPage
{
    public SummaryInterventionPage()
    {
        InitializeComponent();
        // The singleton instance is used, so state is shared with any other page bound to it.
        BindingContext = InterventionPageViewModel.Instance;
    }
    
    private void EditorEntry_Focused(object sender, FocusEventArgs e)
    {
        // Non-Android platforms scroll to vertical offset 250, animated.
        if (PlatformChecker.IsAndroid()) KeyboardExtensions.IsSoftKeyboardShowing(EditorEntry);
        else ScrollView.ScrollToAsync(0, 250, true);
    }

    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    private void ValidateButton_OnClicked(object sender, EventArgs e)
    {
        InterventionPageViewModel.Instance.SentEndIntervention();
    }
}
