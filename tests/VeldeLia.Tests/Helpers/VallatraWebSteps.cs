using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;
using VeldeLia.Mobile.Views.ParametersViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Stubs.Servers;

namespace VeldeLia.Tests.Helpers;

/// <summary>The user's steps on the VallatraWeb parameters page (mobile or desktop), against the replacement servers in-process.</summary>
public static class VallatraWebSteps
{
    /// <summary>Parameters (tab or menu entry), then its VallatraWeb entry.</summary>
    public static async Task OpenVallatraWebPage(this TestApp app)
    {
        await app.OpenParameter("VallatraWeb");
        // Either UI's page counts, so these steps serve both.
        Assert.True(app.Screen is VallatraWebParametersPage or VallatraWebParametersPageDesktop);
    }

    /// <summary>On the VallatraWeb page: picks the personalized server, types its address, the user and the password, presses Connection.</summary>
    public static async Task LogIn(this TestApp app, ReplacementServers servers, string user = "alice.martin", string password = "Dosimetry-2024")
    {
        await app.Ui(() =>
        {
            var picker = app.Find<Picker>();
            // The personalized server is taken to be the picker's last item.
            picker.SelectedIndex = picker.ItemsSource.Count - 1;
        });
        await app.Ui(() =>
        {
            // Tree order gives address, user, password; this relies on no other entry coming
            // first.
            var entries = app.All<Entry>().ToList();
            entries[0].Text = servers.BaseAddress.ToString();
            entries[1].Text = user;
            entries[2].Text = password;
        });
        await app.Click(AppRes.PairingToVallatraWebParametersPageView_Connection);
    }

    /// <summary>
    /// Starts the servers and logs in: by default as alice.martin (ROLE_VELDELIA + ROLE_PERSONAL_DOSIMETRY_WORKER, Stick 1A-2B);
    /// bruno.leroy / Radiameter#7 has ROLE_VELDELIA and the Stick 3C-4D.
    /// </summary>
    public static async Task<ReplacementServers> LogInAs(this TestApp app, string user = "alice.martin", string password = "Dosimetry-2024")
    {
        // Servers start first, so the app's addresses already point at them when the page opens.
        var servers = await app.StartServers();
        await app.OpenVallatraWebPage();
        await app.LogIn(servers, user, password);
        // The login counts as done once the user's name is shown.
        await app.Until(() => app.Shows(user));
        return servers;
    }
}
