/*
 * Simulates Bluetooth LE sensors on the Android host and USB sensors on the WinUI host, then
 * checks the device list, connection state, live values, graphs and remembered sensor the app
 * shows. Frames are sent through the simulated sensors, and app.Until waits for the UI to catch up
 * before any assertion. Expected GM dose rates come from GmDoseRate, which applies the same
 * two-branch formula and takes off the background noise. That noise is first saved through the
 * parameters page, and the tests also check that a value above its limit is capped. Two formats a
 * number with two decimals for comparison with the pages.
 */
using CommunityToolkit.Maui.Alerts;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Datas;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Mobile.Views.ParametersViews;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectingComponents;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.Global;
using VeldeLia.Tests.Helpers;

namespace VeldeLia.Tests;

/// <summary>Finding, connecting and disconnecting sensors; the frames and formulas the live values come from, less the background noise.</summary>
public class SensorsTests
{
    /// <summary>A value as the pages show it (two decimals).</summary>
    static string Two(double value) => value.ToString("0.00");

    /// <summary>The GM dose rate (µSv/h) from its count rate, less the background noise.</summary>
    static double GmDoseRate(double cps, double noise) =>
        cps < 30 ? 0.54068 * cps - noise : -0.2 + 0.5452 * cps + 0.00015 * cps * cps - noise;

    /// <summary>
    /// Finds the button by its text on each call, so callers see its current visibility.
    /// </summary>
    static Button DesktopDisconnect(TestApp app) => app.Find<Button>(button => button.Text == AppRes.SensorPage_DesktopButton_Disconnect);

    #region Mobile, Bluetooth LE

    [Fact]
    public Task ScanListsTheVallatraSensorsInRange() => TestApp.Run(TestApp.Android, async app =>
    {
        // The sensors page searches when it opens: nothing is in range yet.
        await app.Until(() => Snackbar.Shown.Count == 1);
        // This first snackbar comes from the search the page runs when it opens.
        Assert.Equal(AppRes.SensorPage_SnackBar_NoSensorDetected, Snackbar.Shown[0].Text);

        // Three Vallatra peripherals and one other are registered; the headphones must not appear
        // in the list.
        CrossBluetoothLE.Register(SimulatedSensors.Stick("12-34"));
        CrossBluetoothLE.Register(SimulatedSensors.Gm("AB-CD"));
        CrossBluetoothLE.Register(SimulatedSensors.Gm("EF-01"));
        CrossBluetoothLE.Register(new SimulatedPeripheral("Headphones"));
        await app.SearchBle();

        var listed = await app.Ui(() => app.Find<ListOfDevices>().DataSource.DisplayItems.Cast<SensorModel>()
            .Select(sensor => $"{sensor.Name} {sensor.SerialNumber}").ToList());
        // Serial numbers are listed in the stored form, e.g. "12-34" on a stick becomes
        // "RIUMSTICK1234", and in the order the sensors were registered; no second snackbar is
        // shown once sensors are found.
        Assert.Equal(new[] { "VallatraStick RIUMSTICK1234", "Vallatra GM RIUMGMABCD", "Vallatra GM RIUMGMEF01" }, listed);
        Assert.Single(Snackbar.Shown);
    });

    [Fact]
    public Task ConnectedStickShowsItsLiveValues() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);

        // values wider than a byte: the characteristics are little-endian
        stick.Send(countRate: 1234, doseRate: 70.5, temperature: 21.5, battery: 87);
        var page = SensorsPageViewModel.Instance;
        // The battery text changing is the sign that the frame has been processed.
        await app.Until(() => page.BatteryText == "87 %");
        await app.Ui(() =>
        {
            Assert.True(page.IsVisibleConnectedBlock && app.Shows("87 %"));
            Assert.False(page.IsVisibleNotConnectedBlock);
            Assert.True(RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea);
            // The page shows the short serial "12-34", while the remembered sensor holds the long
            // form "RIUMSTICK1234".
            Assert.Equal(("VallatraStick", "12-34"), (page.SensorNameText, page.SerialNumberText));
            Assert.Equal((Two(70.5), "µSv/h"), (RealTimeDatasViewModel.Instance.DatasValue, RealTimeDatasViewModel.Instance.DatasUnity));
            // One frame gives exactly one point on each graph.
            Assert.Equal(1234, GraphsPageViewModel.Instance.CountRateList.Single().DataValue);
            Assert.Equal(70.5, GraphsPageViewModel.Instance.DoseRateList.Single().DataValue);
            var remembered = new LastConnectedSensor().Select().Single();
            Assert.Equal(("VallatraStick", "RIUMSTICK1234"), (remembered.Name, remembered.SerialNumber));
        });
    });

    /// <summary>The background noise saved on its page (above its limit, the limit) is taken off the GM's dose rate.</summary>
    [Fact]
    public Task ConnectedGmShowsItsLiveValuesLessTheBackgroundNoise() => TestApp.Run(TestApp.Android, async app =>
    {
        await app.OpenParameter(AppRes.ParametersPage_ButtonTitle_BackgroundNoise);
        Assert.IsType<BackgroundNoiseParameterPage>(app.Screen);
        // a lone comma is no number: the setting stays
        var before = await app.Ui(() => AppSettings.Select()[0].BackgroundNoise);
        // The comma is typed into the entry before Save is pressed.
        await app.Ui(() => app.Find<Entry>().Text = ",");
        await app.Click(AppRes.BackgroundNoiseParameterPage_Button_Save);
        Assert.Equal(before, await app.Ui(() => AppSettings.Select()[0].BackgroundNoise));
        // "1.5" is above the limit and is saved as 0.99; "0.15" is within it and saved as typed,
        // leaving 0.15 for the GM below.
        foreach (var (typed, saved) in new[] { ("1.5", 0.99), ("0.15", 0.15) })
        {
            await app.Ui(() => app.Find<Entry>().Text = typed);
            await app.Click(AppRes.BackgroundNoiseParameterPage_Button_Save);
            Assert.Equal(saved, await app.Ui(() => AppSettings.Select()[0].BackgroundNoise));
        }
        // The page shows the saved value with its unit.
        Assert.Contains("0.15 µSv/h", await app.Ui(() => app.All<Label>().Select(label => label.Text)));

        var gm = SimulatedSensors.Gm("AB-CD");
        await app.ConnectBle(gm);

        // 42 counts in 2.5 s (the window's milliseconds are BCD digits)
        gm.SendGm(counts: 42, milliseconds: 2500);
        var page = SensorsPageViewModel.Instance;
        // The first count-rate point marks that the GM frame has been handled.
        await app.Until(() => GraphsPageViewModel.Instance.CountRateList.Count == 1);
        await app.Ui(() =>
        {
            Assert.Equal(("Vallatra GM", "AB-CD"), (page.SensorNameText, page.SerialNumberText));
            // 42 counts over 2.5 s give 42 / 2.5 = 16.8 counts per second.
            Assert.Equal(16.8, GraphsPageViewModel.Instance.CountRateList.Single().DataValue);
            // 16.8 is under 30, so the linear branch applies: 0.54068 × 16.8 − 0.15 = 8.933424,
            // shown as "8.93"; the stored value is compared to six decimals.
            Assert.Equal(GmDoseRate(16.8, 0.15), GlobalSession.Instance.Sensor.DoseRate, 6);
            Assert.Equal(Two(GmDoseRate(16.8, 0.15)), RealTimeDatasViewModel.Instance.DatasValue);
            // Unlike the stick, the GM is not remembered: the single last-sensor row keeps an
            // empty name.
            Assert.Equal("", new LastConnectedSensor().Select().Single().Name);
        });
    });

    [Fact]
    public Task DisconnectedStickReconnectsFromItsCard() => TestApp.Run(TestApp.Android, async app =>
    {
        var stick = SimulatedSensors.Stick("12-34");
        await app.ConnectBle(stick);
        var page = SensorsPageViewModel.Instance;

        // Disconnects from the page's action button, then waits until the session no longer holds
        // a sensor.
        await app.Click(AppRes.SensorPage_ActionButton_Disconnect);
        await app.Until(() => GlobalSession.Instance.Sensor == null);
        await app.Ui(() =>
        {
            Assert.True(page.IsVisibleNotConnectedBlock);
            Assert.False(page.IsVisibleConnectedBlock);
            Assert.False(RealTimeDatasViewModel.Instance.IsVisibleRealTimeDatasArea);
            // The not-connected block shows the stick remembered from the earlier connection as
            // the favourite.
            Assert.Equal(("VallatraStick", "RIUMSTICK1234"), (page.FavoriteSensorName, page.FavoriteSensorSerialNumber));
        });

        await app.SearchBle();
        // After a search that finds it, the favourite is reported available, and tapping its card
        // reconnects without going through the list.
        Assert.Equal(AppRes.SensorPage_FavoriteSensorState_SensorAvailable, page.FavoriteSensorAvailabilityText);
        await app.Ui(() => app.Find<LastSensorConnectedCard>().Tap());
        await app.Until(() => page.IsVisibleConnectedBlock);
        // A new reading after reconnecting proves that frames flow again.
        stick.Send(countRate: 5, doseRate: 0.03, battery: 50);
        await app.Until(() => page.BatteryText == "50 %");
    });

    [Fact]
    public Task BluetoothOffOrSensorGoneLeavesThePageUsable() => TestApp.Run(TestApp.Android, async app =>
    {
        // Waiting for the opening snackbar first makes the Bluetooth message the last one, read
        // through Shown[^1].
        await app.Until(() => Snackbar.Shown.Count == 1);
        // With Bluetooth off, a search shows the activation message instead of scanning.
        CrossBluetoothLE.SetState(BluetoothState.Off);
        await app.SearchBle();
        Assert.Equal(AppRes.SensorsPage_NeedBluetoothActivation, Snackbar.Shown[^1].Text);

        CrossBluetoothLE.SetState(BluetoothState.On);
        CrossBluetoothLE.Register(SimulatedSensors.Stick("12-34"));
        await app.SearchBle();
        var list = await app.Ui(() => app.Find<ListOfDevices>());
        // Once Bluetooth is back on, the one registered stick is listed.
        Assert.Single(list.DataSource.DisplayItems);

        // The sensor goes out of range before Connect is pressed.
        CrossBluetoothLE.Clear();
        // Tapping the list item opens the connection dialog; the connection attempt fails because
        // the peripheral is gone, the dialog closes, and no sensor is held or remembered.
        await app.Ui(() => list.SendItemTapped(list.DataSource.DisplayItems[0]));
        await app.Click(AppRes.SensorConnexionDialog_Button_Connexion, SensorConnexionDialog.Instance);
        await app.Until(() => !SensorConnexionDialog.Instance.IsOpen);
        Assert.Null(GlobalSession.Instance.Sensor);
        Assert.True(SensorsPageViewModel.Instance.IsVisibleNotConnectedBlock);
        Assert.Equal("", await app.Ui(() => new LastConnectedSensor().Select().Single().Name));
    });

    #endregion

    #region Desktop, USB

    /// <summary>On the desktop, the background noise saved on its page (above its limit, the limit) is taken off the GM's dose rate, from either frame.</summary>
    [Fact]
    public Task UsbSensorsShowTheirLiveValuesLessTheBackgroundNoise() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await app.OpenParameter(AppRes.ParametersPage_ButtonTitle_BackgroundNoise);
        Assert.IsType<BackgroundNoiseParameterPageDesktop>(app.Screen);
        // The desktop page caps the noise at the same 0.99 limit; 0.05 is the value used for the
        // GM checks below.
        foreach (var (typed, saved) in new[] { ("1.5", 0.99), ("0.05", 0.05) })
        {
            await app.Ui(() => app.Find<Entry>().Text = typed);
            await app.Click(AppRes.BackgroundNoiseParameterPage_Button_Save);
            Assert.Equal(saved, await app.Ui(() => AppSettings.Select()[0].BackgroundNoise));
        }

        // One simulated USB port is reused for the three connections below and disposed of at the
        // end of the test.
        using var usb = new UsbSensor();
        var page = SensorsPageViewModelDesktop.Instance;
        var measures = MeasuresPageViewModelDesktop.Instance;
        var graphs = GraphsPageViewModelDesktop.Instance;
        // A second after its first frame the sensor shows as connected and its graphs start afresh.
        Task Connected(string serial) =>
            app.Until(() => DesktopDisconnect(app).IsVisible && page.SerialNumberText == serial && graphs.IsVisibleNoDataGraphMessage);
        // Disconnect clicks the button, then waits until it is hidden and the search button is
        // back, and checks that no sensor is held.
        async Task Disconnect()
        {
            await app.Ui(() => DesktopDisconnect(app).SendClicked());
            await app.Until(() => !DesktopDisconnect(app).IsVisible && page.IsVisibleSearchButton);
            Assert.Null(GlobalSession.Instance.Sensor);
        }

        // Vallatra Stick, ASCII frames (the first one received only starts the link; the last comes in two reads)
        const string stickFrame = "C1,12.5,0.07,23.4,87,0,VS001234-10001,0,0,1C";
        // The frame is written twice: the first only starts the link, and the second brings the
        // sensor to connected.
        await app.ConnectUsb(usb);
        usb.Write(stickFrame, stickFrame);
        await Connected("12-34");
        // The first 20 characters go as raw bytes, then the rest after a 200 ms pause, so the
        // frame arrives in two reads and must be joined into one point.
        usb.Write(System.Text.Encoding.ASCII.GetBytes(stickFrame[..20]));
        await Task.Delay(200);
        usb.Write(stickFrame[20..]);
        await app.Until(() => graphs.DoseRateList.Count == 1);
        // two frames in one read are both taken
        usb.Write(stickFrame, stickFrame);
        // Two frames in a single write take the dose-rate graph from 1 to 3 points.
        await app.Until(() => graphs.DoseRateList.Count == 3);
        await app.Ui(() =>
        {
            Assert.Equal(("VallatraStick", "87 %"), (page.SensorNameText, page.BatteryText));
            Assert.Equal((Two(0.07), "µSv/h"), (measures.DatasValue, measures.DatasUnity));
            // From this frame the count rate is 12.5 and the dose rate 0.07, the values the first
            // graph points hold.
            Assert.Equal((12.5, 0.07), (graphs.CountRateList[0].DataValue, graphs.DoseRateList[0].DataValue));
        });
        await Disconnect();
        // After disconnecting, the real-time area is hidden again.
        Assert.False(measures.IsVisibleRealTimeDatasArea);

        // Vallatra GM, ASCII frames: 42 counts in 1000 ms, 21.5 °C, battery 4.0 V
        const string gmFrame = "C1,GM00ABCD-1,x,42,215,40000,1000,0,1C";
        await app.ConnectUsb(usb);
        usb.Write(gmFrame, gmFrame);
        // The GM serial read from this frame is shown as "AB-CD".
        await Connected("AB-CD");
        await app.Ui(() =>
        {
            // The 4.0 V battery value is shown as "68 %".
            Assert.Equal(("Vallatra GM", "68 %"), (page.SensorNameText, page.BatteryText));
            // 42 is at least 30, so the quadratic branch applies: −0.2 + 0.5452 × 42 + 0.00015 ×
            // 42² − 0.05 = 22.913, shown as "22.91".
            Assert.Equal(Two(GmDoseRate(42, 0.05)), measures.DatasValue);
            Assert.Equal(GmDoseRate(42, 0.05), GlobalSession.Instance.Sensor.DoseRate, 6);
            // The temperature field 215 is read as 21.5 °C.
            Assert.Equal(21.5, GlobalSession.Instance.Sensor.Temperature);
        });
        await Disconnect();

        // Vallatra GM, binary frames: serial 33-44, 42 cps, 21.5 °C
        var binaryFrame = Convert.FromHexString("C10011223344002A000000D7");
        await app.ConnectUsb(usb);
        // As with the ASCII frames, the first binary frame only brings the link up; the second one
        // written below yields the first graph point.
        usb.Write(binaryFrame);
        await Connected("33-44");
        usb.Write(binaryFrame);
        await app.Until(() => graphs.DoseRateList.Count == 1);
        await app.Ui(() =>
        {
            Assert.Equal(Two(GmDoseRate(42, 0.05)), measures.DatasValue);
            Assert.Equal(GmDoseRate(42, 0.05), GlobalSession.Instance.Sensor.DoseRate, 6);
            // The count rate is 42, so the expected dose rate is the same 22.913 as for the ASCII
            // GM frame.
            Assert.Equal(42, graphs.CountRateList[0].DataValue);
            Assert.Equal(21.5, GlobalSession.Instance.Sensor.Temperature);
        });
    });

    [Fact]
    public Task UsbSearchWithoutSensorAndSilentSensorShowToasts() => TestApp.Run(TestApp.WinUI, async app =>
    {
        // A search with no USB sensor attached shows one toast and returns to the search button.
        await app.Click(AppRes.SensorsPage_Search_Sensors);
        await app.Until(() => SensorsPageViewModelDesktop.Instance.IsVisibleSearchButton);
        Assert.Equal(AppRes.Notifications_NoSensorDetected, Toast.Shown.Single().Text);

        using var usb = new UsbSensor();
        await app.ConnectUsb(usb);
        // A sensor that connects but sends nothing produces a second toast, and the page stays in
        // its not-connected state.
        await app.Until(() => Toast.Shown.Count == 2);
        Assert.Equal(AppRes.SensorPageDesktop_Toast_NoDataVerifyMode, Toast.Shown[1].Text);
        Assert.True(SensorsPageViewModelDesktop.Instance.AreVisibleNotConnectedComponents);
    });

    #endregion
}
