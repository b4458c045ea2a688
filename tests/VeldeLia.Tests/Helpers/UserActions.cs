using Syncfusion.Maui.ListView;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Tests.Helpers;

/// <summary>
/// A user's taps on the screen's rows, check boxes, buttons and list items, found by what they show, and what the user reads.
/// The methods returning void are called inside <see cref="TestApp.Ui(Action)"/>.
/// </summary>
public static class UserActions
{
    /// <summary>Taps a view that has a tap gesture (a row, a card, a link).</summary>
    public static void Tap(this View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);

    /// <summary>Taps the row (a layout with a tap gesture) that shows <paramref name="title"/>, e.g. an entry of a parameters page.</summary>
    public static void TapRow(this TestApp app, string title) =>
        app.All<Layout>().Last(layout => layout.GestureRecognizers.Count > 0 && app.All<Label>(layout).Any(label => label.Text == title)).Tap();

    /// <summary>Taps the one item of the list that matches.</summary>
    public static void TapItem<T>(this SfListView list, Func<T, bool> which) => list.SendItemTapped(list.DataSource.DisplayItems.Cast<T>().Single(which));

    /// <summary>Ticks or unticks the check box of the row that shows <paramref name="title"/>.</summary>
    public static void Check(this TestApp app, string title, bool isChecked = true) =>
        app.All<CheckBox>(app.All<Layout>().Last(layout => app.All<Label>(layout).Any(label => label.Text == title))).Single().IsChecked = isChecked;

    /// <summary>Clicks the visible button with this text.</summary>
    public static void Press(this TestApp app, string text, Element root = null) =>
        app.Find<Button>(button => button.Text == text && Visible(button), root).SendClicked();

    /// <summary><see cref="Press"/> on the main thread.</summary>
    public static Task Click(this TestApp app, string text, Element root = null) => app.Ui(() => app.Press(text, root));

    /// <summary>Whether a label with this text (or formatted text; runs of spaces count as one) is on screen, it and all its parents visible.</summary>
    public static bool Shows(this TestApp app, string text, Element root = null) =>
        app.All<Label>(root).Any(label => Words(label.Text ?? label.FormattedText?.ToString()) == Words(text) && Visible(label));

    /// <summary>
    /// Only spaces are collapsed, not tabs or line breaks. Null stays null, so a label without any
    /// text never matches a given text.
    /// </summary>
    static string Words(string text) => text == null ? null : string.Join(' ', text.Split(' ', StringSplitOptions.RemoveEmptyEntries));

    /// <summary>It and all its parents are visible.</summary>
    public static bool Visible(Element element) =>
        element == null || (element is not VisualElement { IsVisible: false } && Visible(element.Parent));

    /// <summary>Parameters (tab or menu entry), then its row that shows <paramref name="title"/>.</summary>
    public static async Task OpenParameter(this TestApp app, string title)
    {
        // A Shell main page means the mobile UI with its tabs; otherwise the desktop menu is used.
        await (app.Application.MainPage is Shell ? app.Tab(AppRes.AppShell_Menu_Parameters) : app.Menu(AppRes.MainPageDesktop_Menu_Parameters));
        // A separate step, so the page the tab or menu entry opened has settled before its rows
        // are searched.
        await app.Ui(() => app.TapRow(title));
    }

    /// <summary>Desktop: ticks "enable the OpenRadiation measure" on the OpenRadiation account page.</summary>
    public static async Task EnableOpenRadiationMeasureOnDesktop(this TestApp app)
    {
        await app.OpenParameter(AppRes.ParametersPageDesktop_Button_OpenRadiationAccount);
        // Ticked only once the account page has settled after the tap.
        await app.Ui(() => app.Check(AppRes.OpenRadiationAccountParametersPage_Text_ActivateOpenRadiationMeasurement));
    }
}
