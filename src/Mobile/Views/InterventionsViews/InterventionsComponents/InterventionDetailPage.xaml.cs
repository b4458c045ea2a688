/*
 * Shows one intervention through a bound view model, and keeps the intervention so validation can
 * build a fresh view model; the handlers scroll, close or send.
 */
using CommunityToolkit.Maui.Core.Platform;
using VeldeLia.Datas;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;

namespace VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;

#pragma warning disable CS0618
public partial class InterventionDetailPage : GlobalComponents.GradientContentPage
{
    private readonly Intervention _intervention;
    public InterventionDetailPage(Intervention intervention)
    {
        InitializeComponent();
        _intervention = intervention;
        BindingContext = new InterventionDetailPageViewModel(intervention);
    }

    private void EditorEntry_Focused(object sender, FocusEventArgs e)
    {
        // On Android only the keyboard check runs, and its result is ignored; elsewhere the view
        // scrolls 250 units down without awaiting.
        if (Utils.PlatformChecker.IsAndroid())
        {
            EditorEntry.IsSoftKeyboardShowing();
            return;
        }
        ScrollView.ScrollToAsync(0, 250, true);
    }

    private void CancelButton_OnClicked(object sender, EventArgs e)
    {
        Shell.Current.Navigation.PopAsync();
    }

    private async void ValidateButton_OnClicked(object sender, EventArgs e)
    {
        // This is a second view model, separate from the BindingContext one, and it sends the
        // stored intervention.
        var vm = new InterventionDetailPageViewModel(_intervention);
        await vm.SentInterventionAfter(false);
    }
}
