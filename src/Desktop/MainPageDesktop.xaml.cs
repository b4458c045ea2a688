/*
 * Hosts the desktop menu and swaps the content shown beside it. Each menu tap builds a new page
 * view and passes it to ShowPage, which activates that entry, disables the others and stores the
 * view in MainPageViewModelDesktop.Instance.View. That same instance is the page's binding
 * context.
 */
using VeldeLia.Desktop.GlobalComponentsDesktop;
using VeldeLia.Desktop.Pages;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop;

namespace VeldeLia.Desktop;

/// <summary>
/// Desktop UI: the menu of the app and the page of the selected entry.
/// </summary>
public partial class MainPageDesktop : ContentPage
{
    public MainPageDesktop()
    {
        InitializeComponent();
        BindingContext = MainPageViewModelDesktop.Instance;
        // Sensors is the entry that is active and shown when the page opens.
        ShowPage(SensorsMenu, new SensorsPageDesktop());
    }

    #region Menu

    /// <summary>
    /// Each tap creates a new page instance, so a page's view state is not kept when the user comes
    /// back to its entry.
    /// </summary>
    private void SensorsMenu_Tapped(object sender, TappedEventArgs e) => ShowPage(SensorsMenu, new SensorsPageDesktop());

    private void MeasuresMenu_Tapped(object sender, TappedEventArgs e) => ShowPage(MeasuresMenu, new MeasuresPageDesktop());

    private void MapMenu_Tapped(object sender, TappedEventArgs e) => ShowPage(MapMenu, new MapPageDesktop());

    private void GraphsMenu_Tapped(object sender, TappedEventArgs e) => ShowPage(GraphsMenu, new GraphsPageDesktop());

    private void ParametersMenu_Tapped(object sender, TappedEventArgs e) => ShowPage(ParametersMenu, new ParametersPageDesktop());

    /// <summary>
    /// Shows the page of a menu entry and activates that entry.
    /// </summary>
    private void ShowPage(MenuDesktop selectedMenu, ContentView page)
    {
        // All five entries are listed here. A new menu entry needs a place in this array as well
        // as its own Tapped handler, or it would stay active when another entry is chosen.
        foreach (var menu in new[] { SensorsMenu, MeasuresMenu, MapMenu, GraphsMenu, ParametersMenu })
        {
            if (menu == selectedMenu)
                menu.ActivateButton();
            else
                menu.DisableButton();
        }

        MainPageViewModelDesktop.Instance.View = page;
    }

    #endregion
}
