/*
 * A desktop info panel for graphs; tapping close swaps the main view's content for a new graphs
 * page.
 */
using Microsoft.Maui.Controls;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;

namespace VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop;

public partial class GraphsInformationPageDesktop : ContentView
{
    public GraphsInformationPageDesktop()
    {
        InitializeComponent();
    }

    private void CloseButton_OnTapped(object sender, TappedEventArgs e)
    {
        // A new instance is built on each close, so no earlier graphs page state carries over.
        MainPageViewModelDesktop.Instance.View = new GraphsPageDesktop();
    }
}
