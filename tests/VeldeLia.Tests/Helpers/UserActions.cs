using VeldeLia.Resources.Strings;

namespace VeldeLia.Tests.Helpers;

/// <summary>A user's taps on the screen's rows, check boxes and buttons, found by the text they show. Call inside <see cref="TestApp.Ui(Action)"/>.</summary>
public static class UserActions
{
    /// <summary>Taps the row (a layout with a tap gesture) that shows <paramref name="title"/>, e.g. an entry of a parameters page.</summary>
    public static void TapRow(this TestApp app, string title)
    {
        var row = app.All<Layout>().Last(layout => layout.GestureRecognizers.Count > 0 && app.All<Label>(layout).Any(label => label.Text == title));
        row.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(row);
    }

    /// <summary>Ticks or unticks the check box of the row that shows <paramref name="title"/>.</summary>
    public static void Check(this TestApp app, string title, bool isChecked = true) =>
        app.All<CheckBox>(app.All<Layout>().Last(layout => app.All<Label>(layout).Any(label => label.Text == title))).Single().IsChecked = isChecked;

    /// <summary>Desktop: ticks "enable the OpenRadiation measure" on the OpenRadiation account page.</summary>
    public static async Task EnableOpenRadiationMeasureOnDesktop(this TestApp app)
    {
        await app.Menu("Paramètres");
        await app.Ui(() => app.TapRow(AppRes.ParametersPageDesktop_Button_OpenRadiationAccount));
        await app.Ui(() => app.Check(AppRes.OpenRadiationAccountParametersPage_Text_ActivateOpenRadiationMeasurement));
    }

    public static void ClickButton(this TestApp app, string text, Element root = null) =>
        app.Find<Button>(button => button.Text == text, root).SendClicked();
}
