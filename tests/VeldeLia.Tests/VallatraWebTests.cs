/*
 * These tests run the app against servers started by the test helpers and then check both the
 * app's screens and stored rows and what the server state recorded. They cover login and logout,
 * the role switches that choose between the measures tab and the intervention tab, measures sent
 * automatically after saving or from a detail page, and whether a stick is available on the
 * account. They also run interventions from start to end, including an end that fails and is sent
 * again. The Steps region holds the shared sequences: starting and stopping an intervention,
 * opening a stored measure, and reading which of the two tabs is visible.
 */
using CommunityToolkit.Maui.Alerts;
using Syncfusion.Maui.Buttons;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureDetailsComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Mobile.Views.InterventionsViews;
using VeldeLia.Mobile.Views.InterventionsViews.InterventionsComponents;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasureDetailComponents;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;
using VeldeLia.Mobile.Views.MeasuresViews.VeldeLiaMeasuresViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Tests.Helpers;
using VeldeLia.Utils.Units;

namespace VeldeLia.Tests;

/// <summary>VallatraWeb: login, switches, measures sent, sensor availability, interventions; then the rules they rest on.</summary>
public class VallatraWebTests
{
    /// <summary>
    /// Account names and one password used with the test servers; LogInAs without arguments ends up
    /// logged in as the first account, as the shift username check shows.
    /// </summary>
    const string Alice = "alice.martin", Bruno = "bruno.leroy", BrunoPassword = "Radiameter#7";

    #region Jobs

    [Fact]
    public Task MobileForgotPasswordThenLogInWrongThenRightThenLogOut() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.StartServers();
        await app.OpenVallatraWebPage();
        // The picker's second entry is chosen before the forgotten-password link is pressed.
        await app.Ui(() => app.Find<Picker>().SelectedIndex = 1);
        await app.Click(AppRes.PairingToVallatraWebParametersPageView_ForgetPassword);
        // Browser.Requests records each opened link, and Single also proves exactly one browser
        // open happened.
        Assert.Equal(new Uri("https://app.dosimetry.example/reset-password"), Browser.Requests.Single().Uri);

        await app.LogIn(servers, password: "wrong");
        await app.Until(() => app.Shows(AppRes.PairingToVallatraWebParametersPageView_IncorrectPwd));
        // A rejected password must leave no session on the server side.
        Assert.Empty(servers.State.Sessions);

        await app.LogIn(servers);
        await app.Until(() => app.Shows(Alice));
        var settings = await app.Ui(() => AppSettings.Select()[0]);
        // This account brings both roles, so both authorization flags are set at login.
        Assert.True(settings.IsAuthorizeRadiameterSendDatas && settings.IsAuthorizePersonalDosimetryWorker);
        Assert.Equal(Alice, servers.State.Sessions.Single().Username);

        await app.Click(AppRes.PairingToVallatraWebParametersPageView_Disconnection);
        // Logout empties the stored cookie rather than deleting the settings row, and Until polls
        // until that happens.
        await app.Until(() => AppSettings.Select()[0].VallatraWebCookie == "");
        settings = await app.Ui(() => AppSettings.Select()[0]);
        // After logout, both flags are cleared and the account name is no longer shown.
        Assert.False(settings.IsAuthorizeRadiameterSendDatas || settings.IsAuthorizePersonalDosimetryWorker || app.Shows(Alice));
        Assert.Empty(servers.State.Sessions);
    });

    [Fact]
    public Task DesktopLogInAndLogOut() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await using var servers = await app.StartServers();
        await app.OpenVallatraWebPage();
        await app.LogIn(servers, Bruno, BrunoPassword);
        await app.Until(() => app.Shows(Bruno));
        Assert.Equal(Bruno, servers.State.Sessions.Single().Username);

        await app.Click(AppRes.PairingToVallatraWebParametersPageView_Disconnection);
        await app.Until(() => AppSettings.Select()[0].VallatraWebCookie == "");
        Assert.Empty(servers.State.Sessions);
    });

    [Fact]
    public Task InterventionSwitchSwapsTheMeasuresTabAndAutoSendIsStored() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        var switches = await app.Ui(() => app.All<Switch>().ToList());
        // With both roles on and the first switch on, the intervention tab replaces the measures
        // tab.
        Assert.Equal(new[] { AppRes.InterventionPage_Title_IndividualDosimetry }, await MeasureOrInterventionTab(app));

        // Turning the first switch off swaps the intervention tab back to the measures tab.
        await app.Ui(() => switches[0].IsToggled = false);
        Assert.Equal(new[] { AppRes.AppShell_Menu_Measures }, await MeasureOrInterventionTab(app));
        // The second switch turns on automatic sending; its state is read back from the settings
        // row.
        await app.Ui(() => switches[1].IsToggled = true);
        var settings = await app.Ui(() => AppSettings.Select()[0]);
        Assert.True(!settings.IsActivateModePersonalDosimetryWorker && settings.IsActivateRadiameterSendDatas);
    });

    [Fact]
    public Task MeasureSentAfterItsSaveAndFromItsDetailPage() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs(Bruno, BrunoPassword);
        // For this account only the last switch is visible, and it enables automatic sending after
        // a save.
        await app.Ui(() => app.All<Switch>().Last().IsToggled = true);
        // The stored, unsent measure later feeds the send-from-detail half of this test.
        await app.Ui(() => StoredMeasure("3C-4D").Insert());
        var stick = SimulatedSensors.Stick("3C-4D");
        await app.ConnectBle(stick);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        // Three frames are streamed; the saved duration checked below is 2.
        await app.TakeMeasure(stick, frames: 3);
        await app.Ui(() => app.Find<Entry>().Text = "Cave");
        await app.Click(AppRes.MeasureSummaryPage_Button_Save);
        // Saving with automatic sending is done once the row titled "Cave" has IsSend set.
        await app.Until(() => new VeldeLiaMeasure().Select().Single(row => row.Title == "Cave").IsSend);
        var (kept, saved) = (servers.State.MeasurementSessions.Single(), await app.Ui(() => new VeldeLiaMeasure().Select().Single(row => row.Title == "Cave")));
        // Count and dose on the server must equal the values saved locally, with the count
        // compared as an int.
        Assert.Equal((Bruno, "3C-4D", "Cave", 2, (int)saved.NumberOfCount, saved.CumulativeDose), (kept.Username, kept.Sensor, kept.Title, kept.Duration, kept.Count, kept.Dose));

        await OpenFromTheList(app, "Hall B");
        await app.Click(AppRes.MeasureDetailPage_Button_SendMeasure);
        await app.Until(() => UserActions.Visible(app.Find<MesureSendBadge>()));
        // Index 1 is used because the "Cave" session was recorded first.
        kept = servers.State.MeasurementSessions[1];
        // These values are the fields of StoredMeasure, with ScanInfo arriving as ExternalInfo.
        Assert.Equal(("3C-4D", "Hall B", "door", "LOT-7", 60, 40000, 0.25, 45.5, 4.25),
            (kept.Sensor, kept.Title, kept.Comment, kept.ExternalInfo, kept.Duration, kept.Count, kept.Dose, kept.Latitude, kept.Longitude));
        Assert.True(await app.Ui(() => new VeldeLiaMeasure().Select().Single(row => row.Title == "Hall B").IsSend));
    });

    [Fact]
    public Task DesktopMeasureSentFromItsDetailPage() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await using var servers = await app.LogInAs(Bruno, BrunoPassword);
        await app.Ui(() => StoredMeasure("3C-4D").Insert());
        await app.Menu(AppRes.AppShell_Menu_Measures);
        await app.Ui(() => app.Find<MeasureListDesktop>().TapItem<Measure>(measure => measure.Title == "Hall B"));
        await app.Click(AppRes.MeasureDetailPage_Button_SendMeasure);
        // The sent badge turns visible only after the server accepted the measure.
        await app.Until(() => UserActions.Visible(app.Find<BadgeMeasureSendDesktop>()));
        var kept = servers.State.MeasurementSessions.Single();
        Assert.Equal((Bruno, "3C-4D", "Hall B", 40000), (kept.Username, kept.Sensor, kept.Title, kept.Count));
        Assert.True(await app.Ui(() => new VeldeLiaMeasure().Select().Single().IsSend));
    });

    [Fact]
    public Task BadgeShowsTheStickIsAvailableOnVallatraWeb() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        await app.ConnectBle(SimulatedSensors.Stick("1A-2B"));
        // The availability text appears once the connected stick's serial is found on the account.
        await app.Until(() => app.Shows(AppRes.SensorPageView_InformativeText_AvailableOnVallatraWeb));
    });

    [Fact]
    public Task DesktopBadgeShowsTheUsbStickIsAvailableOnVallatraWeb() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await using var servers = await app.LogInAs();
        using var usb = new UsbSensor();
        await app.ConnectUsb(usb);
        // The same frame is written twice on the simulated USB port.
        usb.Write("C1,42,0.15,21.5,87,0,RS1A2B-10001,0,0,1C", "C1,42,0.15,21.5,87,0,RS1A2B-10001,0,0,1C");
        await app.Until(() => app.Shows(AppRes.SensorPageView_InformativeText_AvailableOnVallatraWeb));
    });

    [Fact]
    public Task InterventionFromStartToEnd() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        var stick = await StartIntervention(app, "1A-2B");
        // Each Send is one reading at 36 µSv/h, and 36 µSv/h over one second is 0.01 µSv, the
        // value waited for on screen.
        stick.Send(countRate: 30, doseRate: 36);
        await app.Until(() => app.Shows($"{0.01:0.00} µSv"));
        // The running shift must have exactly one data item on the server before its values are
        // checked.
        await app.Until(() => servers.State.Shifts.Single().Data.Count == 1, 8);
        var item = servers.State.Shifts.Single().Data[0];
        // 36 µSv/h over the item's 5 s gives 36 × 5 / 3600 = 0.05 µSv; the dose is rounded to
        // absorb floating-point error.
        Assert.Equal((0.05, 5u, 0u), (Math.Round(item.Dose, 6), item.Duration, item.Status));

        await StopIntervention(app, "Zone 3");
        Assert.True(await app.Ui(() => app.Shows($"{0.01:0.00} µSv")));
        await app.Click(AppRes.SummaryInterventionPage_Button_Validate);
        // Validating sends the shift end; Until waits for it to reach the server.
        await app.Until(() => servers.State.Shifts.Single().End != null);
        var shift = servers.State.Shifts.Single();
        Assert.Equal((Alice, "1A-2B", 0.01, "Zone 3"), (shift.Username, shift.Sensor, Math.Round(shift.End.Dose, 6), shift.End.Comment));
        // After a successful end, no intervention row is left locally to resend.
        Assert.Empty(await app.Ui(() => new Intervention().Select()));
        Assert.IsType<InterventionPage>(app.Screen);
        Assert.Contains(Snackbar.Shown, shown => shown.Text == AppRes.SummaryInterventionPage_ResponseOkVallatraWeb);
    });

    [Fact]
    public Task InterventionKeptAfterAFailedEndIsResent() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        var stick = await StartIntervention(app, "1A-2B");
        stick.Send(countRate: 30, doseRate: 36);
        await app.Until(() => app.Shows($"{0.01:0.00} µSv"));
        await StopIntervention(app, "Zone 4");
        // Pointing the internet check at a missing path makes the app believe it is offline when
        // it validates.
        Environment.SetEnvironmentVariable("VELDELIA_INTERNET_CHECK_URL", servers.BaseAddress + "offline");
        await app.Click(AppRes.SummaryInterventionPage_Button_Validate);
        // The failed end brings the user back to the intervention page, with the ended
        // intervention listed once for resending.
        await app.Until(() => app.Screen is InterventionPage && app.Find<InterventionsList>().DataSource.DisplayItems.Count == 1);
        Assert.Contains(Snackbar.Shown, shown => shown.Text == AppRes.PairingToVallatraWebParametersPageView_NotInternet);
        Assert.Null(servers.State.Shifts.Single().End);

        // The check URL is restored so the resend below finds the internet again.
        Environment.SetEnvironmentVariable("VELDELIA_INTERNET_CHECK_URL", servers.BaseAddress.ToString());
        await app.Ui(() => app.Find<InterventionsList>().SendItemTapped(app.Find<InterventionsList>().DataSource.DisplayItems.Single()));
        // Resending reopens the summary with the account shown and the earlier comment kept.
        Assert.Equal((true, "Zone 4"), await app.Ui(() => (app.Shows(Alice), app.Find<Editor>().Text)));
        await app.Click(AppRes.SummaryInterventionPage_Button_Validate);
        await app.Until(() => servers.State.Shifts.Single().End != null);
        Assert.Equal("Zone 4", servers.State.Shifts.Single().End.Comment);
        Assert.Empty(await app.Ui(() => new Intervention().Select()));
        Assert.IsType<InterventionPage>(app.Screen);

        // The stick is still connected, so a new intervention can start right after the resend.
        await app.Ui(() => app.Find<SfButton>(root: app.Find<StartInterventionArea>()).SendClicked());
        await app.Until(() => InterventionPageViewModel.Instance.IsVisibleRunningInterventionArea);
        stick.Send(countRate: 60, doseRate: 72);
        // 72 µSv/h over one second gives 0.02 µSv.
        await app.Until(() => app.Shows($"{0.02:0.00} µSv"));
        await StopIntervention(app, "Zone 5");
        await app.Click(AppRes.SummaryInterventionPage_Button_Validate);
        // The server now holds two shifts, so the new one is found by its comment.
        await app.Until(() => servers.State.Shifts.Any(shift => shift.End?.Comment == "Zone 5"));
        Assert.Equal(0.02, Math.Round(servers.State.Shifts.Single(shift => shift.End?.Comment == "Zone 5").End.Dose, 6));
    });

    #endregion

    #region Rules

    /// <summary>VallatraWeb stops answering (nothing listens at its address) while the internet check still answers: the ended
    /// intervention is kept to be sent again.</summary>
    [Fact]
    public Task InterventionEndedWhileVallatraWebIsDownIsKept() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        await StartIntervention(app, "1A-2B");
        await StopIntervention(app, "Zone 6");
        // Port 0 lets the system pick a free port; stopping the listener leaves that port with
        // nothing listening.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        await app.Ui(() =>
        {
            var settings = AppSettings.Select()[0];
            settings.VallatraWebServerValue = $"http://localhost:{closedPort}/";
            // The changed server address is written straight to the database so the app uses it
            // for the next request.
            VeldeLia.Services.DatabaseService.Instance.Database.Update(settings);
        });
        await app.Click(AppRes.SummaryInterventionPage_Button_Validate);
        await app.Until(() => app.Screen is InterventionPage && app.Find<InterventionsList>().DataSource.DisplayItems.Count == 1);
        // The shift started before the change never receives its end.
        Assert.Null(servers.State.Shifts.Single().End);
    });

    /// <summary>Disconnecting the stick ends the running intervention; no new one is offered without a sensor.</summary>
    [Fact]
    public Task InterventionEndedByTheSticksDisconnectionOffersNoNewStart() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        await StartIntervention(app, "1A-2B");
        // The first tab of the shell is the sensors tab, which holds the disconnect button.
        await app.Tab(app.Shell.CurrentItem.Items[0].Title);
        await app.Click(AppRes.SensorPage_ActionButton_Disconnect);
        await app.Until(() => app.Screen is SummaryInterventionPage);
        // Without a connected sensor, the start area stays hidden after the summary opens.
        Assert.False(await app.Ui(() => InterventionPageViewModel.Instance.IsVisibleStartInterventionArea));
    });

    [Fact]
    public Task RoleFlagsAndEnabledFollowTheAccount() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.StartServers();
        await app.OpenVallatraWebPage();
        await app.LogIn(servers, "claire.dubois", "Former-Staff1");
        // This account is refused as not enabled, and no session is opened.
        await app.Until(() => app.Shows(AppRes.PairingToVallatraWebParametersPageView_UserEnabled));
        Assert.Empty(servers.State.Sessions);

        await app.LogIn(servers, Bruno, BrunoPassword);
        await app.Until(() => app.Shows(Bruno));
        var settings = await app.Ui(() => AppSettings.Select()[0]);
        // This account has the send-data role only.
        Assert.True(settings.IsAuthorizeRadiameterSendDatas && !settings.IsAuthorizePersonalDosimetryWorker);
        // Only the second switch is visible, matching the single role.
        Assert.Equal(new[] { false, true }, await app.Ui(() => app.All<Switch>().Select(UserActions.Visible).ToArray()));
        Assert.Equal(new[] { AppRes.AppShell_Menu_Measures }, await MeasureOrInterventionTab(app));
    });

    [Fact]
    public Task StickNotOnTheAccountIsShownUnavailableAndCannotStartAnIntervention() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs();
        await StartIntervention(app, "3C-4D");
        // The start request is refused with the error_4011 message and no shift is created.
        await app.Until(() => Snackbar.Shown.Any(shown => shown.Text == AppRes.error_4011));
        Assert.Empty(servers.State.Shifts);
        Assert.True(InterventionPageViewModel.Instance.IsVisibleStartInterventionArea);
        await app.Tab(AppRes.AppShell_Menu_Sensors);
        Assert.True(await app.Ui(() => app.Shows(AppRes.SensorPageView_InformativeText_UnavailableOnVallatraWeb)));
    });

    [Fact]
    public Task SessionEndedOnTheServerStopsSendingAndAsksToLogInAgain() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.LogInAs(Bruno, BrunoPassword);
        using (var other = new HttpClient())
        {
            // Logging out from a separate client with the app's own cookie ends the session on the
            // server while the app still holds the cookie.
            var logout = new HttpRequestMessage(HttpMethod.Post, new Uri(servers.BaseAddress, "api/rest/logout"));
            logout.Headers.Add("Cookie", await app.Ui(() => AppSettings.Select()[0].VallatraWebCookie));
            (await other.SendAsync(logout)).EnsureSuccessStatusCode();
        }
        await app.Ui(() => StoredMeasure("3C-4D").Insert());
        await OpenFromTheList(app, "Hall B");
        await app.Click(AppRes.MeasureDetailPage_Button_SendMeasure);
        // Sending with the ended session shows the invalid-session message, and the measure stays
        // unsent.
        await app.Until(() => Snackbar.Shown.Any(shown => shown.Text == AppRes.InterventionPageView_InvalidSession));
        Assert.Empty(servers.State.MeasurementSessions);
        Assert.False(await app.Ui(() => new VeldeLiaMeasure().Select().Single().IsSend));

        // The detail page is popped, and the parameters tab is popped back to its root before the
        // VallatraWeb page is opened again.
        await app.Ui(() => app.Shell.Navigation.PopAsync());
        await app.Tab(AppRes.AppShell_Menu_Parameters);
        await app.Ui(() => app.Shell.Navigation.PopAsync());
        await app.OpenVallatraWebPage();
        // Reopening the page after the session error finds the cookie emptied and shows the server
        // instruction again.
        await app.Until(() => AppSettings.Select()[0].VallatraWebCookie == "" && app.Shows(AppRes.PairingToVallatraWebParametersPageView_ConsigneServer));
    });

    #endregion

    #region Steps

    /// <summary>
    /// At most one of the two tabs is expected visible, so callers compare against a one-element
    /// array.
    /// </summary>
    static Task<string[]> MeasureOrInterventionTab(TestApp app) => app.Ui(() => app.Shell.CurrentItem.Items
        .Where(tab => tab.IsVisible && (tab.Title == AppRes.AppShell_Menu_Measures || tab.Title == AppRes.InterventionPage_Title_IndividualDosimetry))
        .Select(tab => tab.Title).ToArray());

    /// <summary>A measure of the Stick <paramref name="serial"/> saved earlier and not sent.</summary>
    static VeldeLiaMeasure StoredMeasure(string serial) => new(new DateTime(2024, 5, 6, 7, 8, 9))
    {
        Title = "Hall B", Comment = "door", ScanInfo = "LOT-7", SensorName = "VallatraStick " + serial, SerialNumber = serial, Duration = 60,
        NumberOfCount = 40000, CumulativeDose = 0.25, Latitude = 45.5, Longitude = 4.25, ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR
    };

    /// <summary>Measures tab, then the measure with this title in its list: its detail page.</summary>
    static async Task OpenFromTheList(TestApp app, string title)
    {
        await app.Tab(AppRes.AppShell_Menu_Measures);
        // TapItem selects the first list item whose measure has this title.
        await app.Ui(() => app.Find<MeasureList>().TapItem<Measure>(measure => measure.Title == title));
        Assert.IsType<VeldeLiaMeasureDetailPage>(app.Screen);
    }

    /// <summary>Connects the Stick (dose rate 36 µSv/h), opens the Intervention tab, presses Start and waits for the answer.</summary>
    static async Task<Plugin.BLE.SimulatedPeripheral> StartIntervention(TestApp app, string serial)
    {
        var stick = SimulatedSensors.Stick(serial);
        await app.ConnectBle(stick);
        stick.Send(countRate: 30, doseRate: 36);
        // Waiting for the dose rate makes sure a reading has arrived before the intervention
        // starts.
        await app.Until(() => GlobalSession.Instance.Sensor.DoseRate == 36);
        await app.Tab(AppRes.InterventionPage_Title_IndividualDosimetry);
        // The count of shown snackbars is taken before the click, so a new alert can be
        // recognized.
        var alerts = Snackbar.Shown.Count;
        await app.Ui(() => app.Find<SfButton>(root: app.Find<StartInterventionArea>()).SendClicked());
        // The wait also ends on a new alert, so a refused start returns instead of hanging;
        // callers then check which case happened.
        await app.Until(() => InterventionPageViewModel.Instance.IsVisibleRunningInterventionArea || Snackbar.Shown.Count > alerts);
        return stick;
    }

    /// <summary>End button, the dialog's Validate, then the comment typed on the summary page.</summary>
    static async Task StopIntervention(TestApp app, string comment)
    {
        await app.Ui(() => app.Find<SfButton>(root: app.Find<RunningInterventionArea>()).SendClicked());
        // The Validate button is searched inside the stop dialog instance.
        await app.Click(AppRes.StopInterventionDialog_Button_Validate, StopInterventionDialog.Instance);
        Assert.IsType<SummaryInterventionPage>(app.Screen);
        // The comment is only typed here; the caller presses Validate to send it.
        await app.Ui(() => app.Find<Editor>().Text = comment);
    }

    #endregion
}
