/*
 * Tests the OpenRadiation account, ground and flight series and their sending, against servers
 * started for each test and disposed with await using. The Steps region holds the shared flows.
 * AccountPage opens the account parameters, and LogIn fills the user and password and presses
 * Connect. Switches sets the two toggles. Series feeds a simulated Stick until the wanted number
 * of sub-measures exists, then stops. Type fills summary entries in order. The tests then read the
 * account and measure rows, and parse with Body each JSON body the servers recorded in
 * servers.State.OpenRadiationMeasurements.
 */
using System.Text.Json.Nodes;
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Devices.Sensors;
using Plugin.BLE;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Sliders;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop.OpenRadiationMeasuresPagesViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.OpenRadiationMeasuresViewsDesktop;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels;
using VeldeLia.Mobile.Views.MeasuresViews;
using VeldeLia.Mobile.Views.MeasuresViews.MeasuresComponents.MeasuresComponents;
using VeldeLia.Mobile.Views.MeasuresViews.OpenRadiationMeasuresViews;
using VeldeLia.Mobile.Views.ParametersViews;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Stubs.Servers;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>OpenRadiation and Cosmic-on-air series, sending them, the OpenRadiation account.</summary>
public class OpenRadiationTests
{
    #region Steps

    /// <summary>Mobile: the Parameters tab, then its OpenRadiation entry.</summary>
    static async Task<OpenRadiationAccountParametersPage> AccountPage(TestApp app)
    {
        // The entry is found by this literal row text.
        await app.OpenParameter("OpenRadiation / Cosmic On Air");
        return Assert.IsType<OpenRadiationAccountParametersPage>(app.Screen);
    }

    /// <summary>
    /// Fills the page's first two entries with the user and the password, then presses Connect
    /// inside that page. It returns without waiting for the server's answer.
    /// </summary>
    static Task LogIn(TestApp app, Element page, string password) => app.Ui(() =>
    {
        var entries = app.All<Entry>(page).ToList();
        entries[0].Text = "alice.martin";
        entries[1].Text = password;
        app.Press(AppRes.OpenRadiationAccountParametersPage_Button_Connect, page);
    });

    /// <summary>Mobile: on the account page, logged in with <paramref name="password"/> if given, the switches (OpenRadiation measures,
    /// automatic send) set, then back.</summary>
    static async Task Switches(TestApp app, bool measures, bool automaticSend, string password = null)
    {
        var page = await AccountPage(app);
        // Without a password the account is left as it is. With one, it waits until the stored
        // account is connected before touching the switches.
        if (password != null)
        {
            await LogIn(app, page, password);
            await app.Until(() => Account().IsConnected);
        }
        await app.Ui(() =>
        {
            // By their order on the page: the first switch turns on OpenRadiation measures, the
            // second automatic send.
            var switches = app.All<Switch>(page).ToList();
            switches[0].IsToggled = measures;
            switches[1].IsToggled = automaticSend;
        });
        // Cancel only leaves the page; the login test shows that toggling alone already stores the
        // flags.
        await app.Click(AppRes.OpenRadiationAccountParametersPage_Button_Cancel, page);
    }

    /// <summary>
    /// Reads the account row again on each call, so that waits see its updates.
    /// </summary>
    static OpenRadiationAccount Account() => new OpenRadiationAccount().SelectFirst();

    /// <summary>
    /// Mobile, OpenRadiation measures on, a Stick connected: a ground or plane series of <paramref name="subMeasures"/> sub-measures of
    /// 200 counts (the default end by counts), each two seconds of 100 counts at <see cref="DoseRate"/>; Stop; returns the summary page.
    /// </summary>
    static async Task<Page> Series(TestApp app, SimulatedPeripheral stick, bool plane, int subMeasures)
    {
        // Kept to count the sub-measures while the series runs.
        var measures = MeasurePageViewModel.Instance;
        // Opens the tab by its literal text.
        await app.Tab("Mesures");
        await app.Ui(() =>
        {
            var type = plane ? AppRes.MeasurePage_Button_OnPlane : AppRes.MeasurePage_Button_GroundLevel;
            app.Find<OpenRadiationMeasureTypeButton>(button => button.Text == type).SendClicked();
            app.Find<SfButton>(root: app.Find<StartMeasureArea>()).SendClicked();
        });
        // Two sends of 100 counts reach the 200 counts that end a sub-measure. For subMeasures 2:
        // 4 sends, 400 counts, 2 sub-measures.
        for (int second = 0; second < 2 * subMeasures; second++)
            stick.Send(countRate: 100, doseRate: DoseRate);
        // Waits for the last sub-measure, then checks that the graph has one dose-rate point per
        // sub-measure.
        await app.Until(() => measures.ListOfMeasuresOpenRadiation.Count == subMeasures);
        Assert.Equal(subMeasures, await app.Ui(() => GraphsPageViewModel.Instance.OpenRadiationDoseRateList.Count));
        // Stop in the running area opens the summary, which is returned.
        await app.Ui(() => app.Find<SfButton>(root: app.Find<OpenRadiationMeasureRunning>()).SendClicked());
        return (Page)app.Screen;
    }

    /// <summary>Types into the summary page's entries, in their order (title first).</summary>
    static Task Type(TestApp app, Page summary, params string[] texts) => app.Ui(() =>
    {
        // Zip stops at the shorter side, so fewer texts leave the later entries as they are.
        foreach (var (entry, text) in app.All<Entry>(summary).Zip(texts))
            entry.Text = text;
    });

    /// <summary>
    /// µSv/h sent in every frame of Series; each sub-measure's average is this value times
    /// OpenRadiationMeasureFactor.
    /// </summary>
    const double DoseRate = 0.25;

    /// <summary>
    /// The recorded request body, parsed as a JSON object.
    /// </summary>
    static JsonObject Body(OpenRadiationMeasurement measurement) => (JsonObject)JsonNode.Parse(measurement.DataJson);

    #endregion

    /// <summary>
    /// Forgot-password opens the reset URL in the browser. A wrong password shows the servers'
    /// message and leaves the account disconnected, and a right one stores the user. The switches
    /// are stored at once and set the measure type, and nothing is sent.
    /// </summary>
    [Fact]
    public Task AccountLoginIsCheckedAtOpenRadiation() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.StartServers();
        var page = await AccountPage(app);
        await app.Ui(() => app.Find<Label>(label => label.Text == AppRes.OpenRadiationAccountParametersPage_HelpText_ForgotPassword).Tap());
        // The only browser request is the reset page.
        Assert.Equal(OpenRadiationConstants.OpenRadiationResetPasswordUrl, Browser.Requests.Single().Uri.ToString());

        await LogIn(app, page, "wrong");
        // The snackbar shows the text the servers returned.
        await app.Until(() => Snackbar.Shown.Any(snackbar => snackbar.Text == "userId or userPwd is not valid"));
        Assert.False(await app.Ui(() => Account().IsConnected));

        await LogIn(app, page, "OpenRad-2024");
        await app.Until(() => Account().IsConnected);
        Assert.Equal("alice.martin", await app.Ui(() => Account().Username));
        Assert.True(await app.Ui(() => app.Find<Label>(label => label.Text == "alice.martin", page).IsVisible));

        await app.Ui(() =>
        {
            var switches = app.All<Switch>(page).ToList();
            switches[0].IsToggled = true;
            switches[1].IsToggled = true;
        });
        // Toggling alone writes both flags to the account and makes OpenRadiation the saved
        // measure type.
        Assert.True(await app.Ui(() => Account().IsOpenRadiationMeasurementEnable && Account().IsAutomaticSendEnable));
        Assert.Equal(MeasureType.OPENRADIATION_MEASURE, await app.Ui(() => new MeasureSettings().SelectFirst().MeasureType));
        // Logging in and toggling send no measurement.
        Assert.Empty(servers.State.OpenRadiationMeasurements);
    });

    /// <summary>
    /// A ground series is sent automatically on save, with the position and the user. A flight
    /// series with automatic send off is refused without a flight number, then sent from its detail
    /// page.
    /// </summary>
    [Fact]
    public Task SeriesReachOpenRadiationAutomaticallyAndFromTheDetailPage() => TestApp.Run(TestApp.Android, async app =>
    {
        await using var servers = await app.StartServers();
        // Position given by Geolocation and expected in every body as latitude, longitude and
        // altitude.
        Geolocation.LocationResult = new Location(45.76, 4.83, 170);
        // The Stick's id 12-34 is expected as apparatusId.
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        // Logs in and turns on both measures and automatic send.
        await Switches(app, measures: true, automaticSend: true, password: "OpenRad-2024");

        var ground = Assert.IsType<OpenRadiationSummaryPage>(await Series(app, stick, plane: false, subMeasures: 2));
        // the graph's closing point is neither counted nor the shortest measure
        var groundSummary = (OpenRadiationSummaryPageViewModel)ground.BindingContext;
        Assert.Equal((2, "00h:00m:02s"), (groundSummary.NumberOfOpenRadiationMeasures, groundSummary.MinimalMeasureDuration));
        // Only the title entry is filled.
        await Type(app, ground, "Jardin");
        await app.Ui(() =>
        {
            // City environment, sent as measurementEnvironment "city".
            app.Find<SfButton>(button => button.Text == AppRes.OpenRadiationSummaryPage_Button_City, ground).SendClicked();
            app.All<CheckBox>(ground).First().IsChecked = true; // the ground dose
            app.Press(AppRes.MeasureSummaryPage_Button_Save, ground);
        });
        // Automatic send posts one body per sub-measure: 2.
        await app.Until(() => servers.State.OpenRadiationMeasurements.Count == 2);
        Assert.IsType<MeasurePage>(app.Screen);
        var serial = await app.Ui(() => new OpenRadiationSerialMeasure().Select().Single());
        Assert.Equal(("Jardin", false, true), (serial.Title, serial.IsCosmicOnAirMeasure, serial.IsSend));
        // The ground integrated dose chart gets one point, equal to the series' cumulative dose.
        Assert.Equal(serial.CumulativeDose, await app.Ui(() => new GroundIntegratedDoseOpenRadiationChartDatas().Select().Single().DoseValue));
        var subMeasures = await app.Ui(() => new OpenRadiationMeasure().SelectBySerialMeasureId(serial.Index));
        // Each sub-measure lasts two seconds and holds 2 × 100 = 200 counts.
        Assert.All(subMeasures, sub => Assert.Equal((2, 200d), (sub.Duration, sub.NumberOfCount)));
        // Sub-measures and recorded bodies are paired in the same order.
        foreach (var (sub, sent) in subMeasures.Zip(servers.State.OpenRadiationMeasurements))
        {
            var body = Body(sent);
            Assert.Equal(("alice.martin", "OpenRad-2024", "routine"), ((string)body["userId"], (string)body["userPwd"], (string)body["reportContext"]));
            Assert.Equal(sub.Uuid, (string)body["reportUuid"]);
            Assert.Equal(sub.AverageDoseRate, (double)body["value"]);
            Assert.Equal(DoseRate * OpenRadiationConstants.OpenRadiationMeasureFactor, sub.AverageDoseRate, 9);
            // endTime is the sub-measure's start plus its 2 s.
            Assert.Equal((200, sub.StartDate.AddSeconds(2)), ((int)body["hitsNumber"], (DateTime)body["endTime"]));
            Assert.Equal((45.76, 4.83, 170), ((double)body["latitude"], (double)body["longitude"], (int)body["altitude"]));
            Assert.Equal(("city", "12-34", "VallatraStick"), ((string)body["measurementEnvironment"], (string)body["apparatusId"], (string)body["apparatusVersion"]));
            Assert.StartsWith("serie_", (string)body["tags"][0]);
            // The description is the title followed by ", ".
            Assert.Equal("Jardin, ", (string)body["description"]);
        }

        // Still logged in; automatic send is off, so this series is only stored.
        await Switches(app, measures: true, automaticSend: false);
        var flight = Assert.IsType<CosmicOnAirSummaryPage>(await Series(app, stick, plane: true, subMeasures: 2));
        // a flight without its number is refused
        await Type(app, flight, "Lyon - Oslo", "", "LYS", "OSL");
        await app.Click(AppRes.MeasureSummaryPage_Button_Save, flight);
        Assert.Contains(AppRes.CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded, Snackbar.Shown.Select(snackbar => snackbar.Text));
        Assert.Same(flight, app.Screen);
        // Only the ground series is stored.
        Assert.Single(await app.Ui(() => new OpenRadiationSerialMeasure().Select()));

        // Only the title and flight number are typed again; Zip leaves LYS and OSL in place.
        await Type(app, flight, "Lyon - Oslo", "AF1234");
        await app.Ui(() =>
        {
            app.Find<SfButton>(button => button.Text == AppRes.CosmicOnAirSummaryPage_Button_ThunderstormCrossing, flight).SendClicked();
            app.Press(AppRes.MeasureSummaryPage_Button_Save, flight);
        });
        await app.Until(() => app.Screen is MeasurePage);
        // No automatic send, so the count is still the two ground bodies.
        Assert.Equal(2, servers.State.OpenRadiationMeasurements.Count);
        var flightSerial = await app.Ui(() => new OpenRadiationSerialMeasure().Select().Single(measure => measure.IsCosmicOnAirMeasure));
        Assert.Equal((false, "AF1234", "LYS", "OSL"), (flightSerial.IsSend, flightSerial.FlightNumber, flightSerial.DepartureAirport, flightSerial.ArrivalAirport));

        await app.Ui(() => app.Find<MeasureList>().TapItem<Measure>(measure => measure.Title == "Lyon - Oslo"));
        await app.Click(AppRes.MeasureDetailPage_Button_SendMeasure, Assert.IsType<CosmicOnAirMeasureDetailPage>(app.Screen));
        // Send on the detail page adds the two flight bodies, 4 in all.
        await app.Until(() => servers.State.OpenRadiationMeasurements.Count == 4);
        Assert.True(await app.Ui(() => new OpenRadiationSerialMeasure().Select().Single(measure => measure.IsCosmicOnAirMeasure).IsSend));
        foreach (var sent in servers.State.OpenRadiationMeasurements.Skip(2))
        {
            var body = Body(sent);
            Assert.Equal(("plane", "AF1234", true), ((string)body["measurementEnvironment"], (string)body["flightNumber"], (bool)body["storm"]));
            // The tags after the first end with the airport codes; their last three characters are
            // compared.
            Assert.Equal(new[] { "LYS", "OSL" }, body["tags"].AsArray().Skip(1).Select(tag => ((string)tag)[^3..]));
        }
        // No send failure message was shown.
        Assert.DoesNotContain(Snackbar.Shown, snackbar => snackbar.Text.StartsWith(AppRes.OpenRadiationService_SnackbarError_ImpossibleToSend));
    });

    /// <summary>
    /// Desktop with a USB Stick: logs in on the account page and sets sub-measures by time of 5
    /// minutes. One series is cancelled, and another runs 601 s into two sub-measures. The position
    /// dialog is confirmed, the series is sent from its detail page, and then a flight copy of it
    /// is sent.
    /// </summary>
    [Fact]
    public Task DesktopAccountThenGroundSeriesByTimeAsksForThePosition() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await using var servers = await app.StartServers();
        // Disposed at the end of the test by using.
        using var usb = await app.ConnectUsbStick();
        await app.EnableOpenRadiationMeasureOnDesktop();
        // LogIn acts on the page that EnableOpenRadiationMeasureOnDesktop left on screen.
        await LogIn(app, app.Screen, "OpenRad-2024");
        await app.Until(() => Account().IsConnected);
        await app.Menu("Mesures");
        await app.StartOnDesktop(settings: true);
        await app.Ui(() =>
        {
            // sub-measures of five minutes, the shortest
            app.Find<CheckBox>().IsChecked = true;
            app.Find<SfSlider>().Value = 5;
            app.Press(AppRes.MeasureSettingsPage_Button_Save);
        });
        await app.Click(AppRes.MeasureSettingsPage_Button_Close);
        var measures = MeasuresPageViewModelDesktop.Instance;
        var frames = 0;
        async Task Seconds(int count)
        {
            // 10 counts a second, 3000 in a sub-measure: more than the 200 of the counts setting, which does not apply here.
            // A frame is sent once the app has read the one before (its temperature, near the frame's end, differs).
            for (int second = 0; second < count; second++)
            {
                // (++frames) % 2 makes the temperature alternate 21, 20, 21 and so on, so each
                // frame changes it and the wait below can tell it was read.
                var temperature = 20 + ++frames % 2;
                usb.SendStick(countRate: 10, doseRate: 0.25, temperature);
                // Blocks for up to 5 s until the Stick model holds this frame's temperature.
                Assert.True(SpinWait.SpinUntil(() => VallatraStickModel.Instance.Temperature == temperature, 5000));
            }
            // An empty run on the main thread, awaited before the caller checks the screen.
            await app.Ui(() => { });
        }
        async Task Start()
        {
            await app.Ui(() => app.Find<OpenRadiationMeasureTypeButtonDesktop>(button => button.Text == AppRes.MeasurePage_Button_GroundLevel).SendClicked());
            await app.StartOnDesktop();
        }

        // First series: three seconds, then cancelled and confirmed.
        await Start();
        await Seconds(3);
        await app.Click(AppRes.MeasurePage_Button_Cancel);
        await app.Click(AppRes.CancelDialog_Button_Valid, CancelDialogDesktop.Instance);
        Assert.False(GlobalSession.Instance.IsMeasureStarted);
        // Cancel ends the measure and shows the new-measure area again.
        Assert.True(measures.IsVisibleNewMeasureArea);

        await Start();
        // 601 s at 10 counts/s give two 300 s sub-measures of 3000 counts each; the extra second
        // makes no third.
        await Seconds(601);
        Assert.Equal(new[] { (300, 3000d), (300, 3000d) }, measures.ListOfMeasuresOpenRadiation.Select(sub => (sub.Duration, sub.NumberOfCount)));
        // Stop is the image button whose source file is stop.png.
        await app.Ui(() => app.Find<ImageButton>(button => ((FileImageSource)button.Source).File == "stop.png", app.Find<OpenRadiationMeasureRunningDesktop>()).SendClicked());
        var summary = Assert.IsType<OpenRadiationSummaryPageDesktop>(app.Screen);
        await app.Ui(() =>
        {
            // Title "Bureau", the first check box ticked, then Save.
            app.All<Entry>(summary).First().Text = "Bureau";
            app.All<CheckBox>(summary).First().IsChecked = true;
            app.Press(AppRes.MeasureSummaryPage_Button_Save, summary);
        });
        // Saving asks for the position first: the dialog is open and no series is stored yet.
        Assert.True(AlertLatitudeLongitudeDialogDesktop.Instance.IsOpen);
        Assert.Empty(await app.Ui(() => new OpenRadiationSerialMeasure().Select()));
        await app.Click(AppRes.CancelDialog_Button_Valid, AlertLatitudeLongitudeDialogDesktop.Instance);

        await app.Until(() => app.Screen is MeasuresPageDesktop);
        await app.Ui(() =>
        {
            var serial = Assert.Single(new OpenRadiationSerialMeasure().Select());
            // The series keeps all 601 s, while each of its two sub-measures lasts 300 s.
            Assert.Equal(("Bureau", 601, false), (serial.Title, serial.Duration, serial.IsCosmicOnAirMeasure));
            Assert.Equal(new[] { 300, 300 }, new OpenRadiationMeasure().SelectBySerialMeasureId(serial.Index).Select(sub => sub.Duration));
            // One ground chart point, equal to the series' cumulative dose.
            Assert.Equal(serial.CumulativeDose, Assert.Single(new GroundIntegratedDoseOpenRadiationChartDatas().Select()).DoseValue);
        });

        await app.Ui(() =>
        {
            var list = app.Find<MeasureListDesktop>();
            // The stored series is the only list item.
            list.SendItemTapped(list.DataSource.DisplayItems.Cast<object>().Single());
        });
        var detail = (OpenRadiationDetailPageViewModelDesktop)Assert.IsType<OpenRadiationDetailPageDesktop>(app.Screen).BindingContext;
        // Two sub-measures, the shortest lasting five minutes.
        Assert.Equal((2, "00h:05m:00s"), (detail.NumberOfOpenRadiationMeasures, detail.MinimalMeasureDuration));
        await app.Click(AppRes.MeasureDetailPage_Button_SendMeasure, app.Screen);
        await app.Until(() => Toast.Shown.Any(toast => toast.Text == AppRes.OpenRadiationDetailPage_SnackbarInfo_MeasuresSent));
        Assert.True(await app.Ui(() => new OpenRadiationSerialMeasure().Select().Single().IsSend));
        // Every body sent carries 3000 hits and the logged-in user.
        Assert.All(servers.State.OpenRadiationMeasurements, sent => Assert.Equal((3000, "alice.martin"), ((int)Body(sent)["hitsNumber"], (string)Body(sent)["userId"])));
        Assert.DoesNotContain(Toast.Shown, toast => toast.Text.StartsWith(AppRes.OpenRadiationService_SnackbarError_ImpossibleToSend));

        // The same sub-measures as a flight, sent from its Cosmic-on-air detail page: the graph's closing point is not sent.
        var flight = await app.Ui(() =>
        {
            // Copies the ground series as a flight with a flight number and airports, keeping its
            // start date, duration and sensor.
            var ground = new OpenRadiationSerialMeasure().Select().Single();
            var copy = new OpenRadiationSerialMeasure { Title = "Vol", IsCosmicOnAirMeasure = true, FlightNumber = "AF1234", DepartureAirport = "LYS",
                ArrivalAirport = "OSL", StartDate = ground.StartDate, Duration = ground.Duration, SensorName = ground.SensorName, SerialNumber = ground.SerialNumber,
                ColorCumulativeDose = ground.ColorCumulativeDose };
            copy.Insert();
            foreach (var sub in new OpenRadiationMeasure().SelectBySerialMeasureId(ground.Index))
            {
                // Each sub-measure is inserted again under the copy with a new Uuid, so its
                // reportUuid differs from the ground one's.
                sub.OpenRadiationSerialMeasureIndex = copy.Index;
                sub.Uuid = Guid.NewGuid().ToString();
                sub.Insert();
            }
            MeasuresPageViewModelDesktop.Instance.GetMeasures(0);
            return copy;
        });
        await app.Menu(AppRes.MainPageDesktop_Menu_Measures);
        // The copy is opened by its index, not its title.
        await app.Ui(() => app.Find<MeasureListDesktop>().TapItem<OpenRadiationSerialMeasure>(measure => measure.Index == flight.Index));
        await app.Click(AppRes.MeasureDetailPage_Button_SendMeasure, Assert.IsType<CosmicOnAirDetailPageDesktop>(app.Screen));
        // Waits until the copy's row is marked as sent.
        await app.Until(() => new OpenRadiationSerialMeasure().Select().Single(measure => measure.Index == flight.Index).IsSend);
        // Two ground bodies and two flight bodies.
        Assert.Equal(4, servers.State.OpenRadiationMeasurements.Count);
        Assert.DoesNotContain(Toast.Shown, toast => toast.Text.StartsWith(AppRes.OpenRadiationService_SnackbarError_ImpossibleToSend));
    });
}
