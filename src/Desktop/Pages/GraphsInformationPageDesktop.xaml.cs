/*
 * Code-behind for a graphs information view that closes by replacing the desktop main view.
 */
using VeldeLia.Desktop.ViewModels.PagesViewModels;

namespace VeldeLia.Desktop.Pages;

public partial class GraphsInformationPageDesktop : ContentView
{
    public GraphsInformationPageDesktop()
    {
        InitializeComponent();
    }

    private void CloseButton_OnTapped(object sender, TappedEventArgs e)
    {
        // A new graphs page is constructed on each close tap rather than an earlier one being
        // restored.
        MainPageDesktopViewModel.Instance.View = new GraphsPageDesktop();
    }
}
