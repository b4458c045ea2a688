using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;
using VeldeLia.Mobile.Views.ParametersViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Stubs.Servers;

namespace VeldeLia.Tests.Helpers;

/// <summary>The user's steps on the VallatraWeb parameters page (mobile or desktop), against the replacement servers in-process.</summary>
public static class VallatraWebSteps
{
    /// <summary>Starts the replacement servers and makes the app's internet check probe them.</summary>
    public static async Task<ReplacementServers> StartServers()
    {
        var servers = await ReplacementServers.StartAsync();
        Environment.SetEnvironmentVariable("VELDELIA_INTERNET_CHECK_URL", servers.BaseAddress.ToString());
        return servers;
    }

    /// <summary>Whether a label with this text (or formatted text; runs of spaces count as one) is on screen, it and all its parents visible.</summary>
    public static bool Shows(this TestApp app, string text, Element root = null) =>
        app.All<Label>(root).Any(label => Words(label.Text ?? label.FormattedText?.ToString()) == Words(text) && Visible(label));

    static string Words(string text) => text == null ? null : string.Join(' ', text.Split(' ', StringSplitOptions.RemoveEmptyEntries));

    /// <summary>It and all its parents are visible.</summary>
    public static bool Visible(Element element) =>
        element == null || (element is not VisualElement { IsVisible: false } && Visible(element.Parent));

    /// <summary>Parameters (tab or menu entry), then its VallatraWeb entry.</summary>
    public static async Task OpenVallatraWebPage(this TestApp app)
    {
        if (app.Application.MainPage is Shell)
            await app.Tab(AppRes.AppShell_Menu_Parameters);
        else
            await app.Menu(AppRes.MainPageDesktop_Menu_Parameters);
        await app.Ui(() => app.TapRow("VallatraWeb"));
        Assert.True(app.Screen is VallatraWebParametersPage or VallatraWebParametersPageDesktop);
    }

    /// <summary>On the VallatraWeb page: picks the personalized server, types its address, the user and the password, presses Connection.</summary>
    public static async Task LogIn(this TestApp app, ReplacementServers servers, string user = "alice.martin", string password = "Dosimetry-2024")
    {
        await app.Ui(() =>
        {
            var picker = app.Find<Picker>();
            picker.SelectedIndex = picker.ItemsSource.Count - 1;
        });
        await app.Ui(() =>
        {
            var entries = app.All<Entry>().ToList();
            entries[0].Text = servers.BaseAddress.ToString();
            entries[1].Text = user;
            entries[2].Text = password;
        });
        await app.Ui(() => app.Press(AppRes.PairingToVallatraWebParametersPageView_Connection));
    }

    /// <summary>
    /// Starts the servers and logs in: by default as alice.martin (ROLE_VELDELIA + ROLE_PERSONAL_DOSIMETRY_WORKER, Stick 1A-2B);
    /// bruno.leroy / Radiameter#7 has ROLE_VELDELIA and the Stick 3C-4D.
    /// </summary>
    public static async Task<ReplacementServers> LogInAs(this TestApp app, string user = "alice.martin", string password = "Dosimetry-2024")
    {
        var servers = await StartServers();
        await app.OpenVallatraWebPage();
        await app.LogIn(servers, user, password);
        await app.Until(() => app.Shows(user));
        return servers;
    }

    /// <summary>Clicks the visible button with this text.</summary>
    public static void Press(this TestApp app, string text, Element root = null) =>
        app.Find<Button>(button => button.Text == text && Visible(button), root).SendClicked();
}
