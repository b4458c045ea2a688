using System.Buffers.Binary;
using System.Diagnostics;
using System.Text;
using Plugin.BLE;
using VeldeLia.Datas;
using VeldeLia.Desktop.GlobalComponentsDesktop.ButtonsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.SensorsViewsDesktop.SensorPageComponentsDesktop.SensorsNotConnectedComponentsDesktop;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Sensors.Global;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectingComponents;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents;

namespace VeldeLia.Tests.Helpers;

/// <summary>
/// Vallatra sensors as BLE peripherals of the Plugin.BLE stand-in, sending the bytes the real ones send,
/// and the user's steps to connect one from the sensors page (BLE on mobile, a <see cref="UsbSensor"/> on desktop).
/// </summary>
public static class SimulatedSensors
{
    public static readonly Guid StickService = Guid.Parse("8E4C45B6-22B0-11EB-ADC1-0242AC120002");
    public static readonly Guid StickBattery = Guid.Parse("A97A03AA-22EC-11EB-ADC1-0242AC120002");
    public static readonly Guid StickCounts = Guid.Parse("C08CFEDA-22B0-11EB-ADC1-0242AC120002");
    public static readonly Guid StickDoseRate = Guid.Parse("99CF87AE-22EC-11EB-ADC1-0242AC120002");
    public static readonly Guid StickTemperature = Guid.Parse("A4436D9A-22EC-11EB-ADC1-0242AC120002");

    /// <summary>A Vallatra Stick: serial "12-34" advertises as RIUMSTICK1234, type 10001, calibrated on 20240101.</summary>
    public static SimulatedPeripheral Stick(string serial = "12-34")
    {
        // "12-34" becomes the two bytes 0x12 0x34. A serial with an odd number of hex digits makes
        // FromHexString throw a FormatException.
        var id = Convert.FromHexString(serial.Replace("-", ""));
        // The advertised name drops the dash, e.g. RIUMSTICK1234, and is what the app lists as the
        // serial number.
        return new SimulatedPeripheral("RIUMSTICK" + serial.Replace("-", ""))
            .WithCharacteristic(StickService, Guid.Parse("AE2E91F4-22EC-11EB-ADC1-0242AC120002"), new byte[] { 0, 0, id[0], id[1] })
            .WithCharacteristic(StickService, Guid.Parse("5615BB64-2129-11EC-9621-0242AC130002"), BitConverter.GetBytes(20240101))
            .WithCharacteristic(StickService, Guid.Parse("EBC329E0-2A2A-11EB-ADC1-0242AC120002"), new byte[] { 0, 0x10, 0x00, 0x10 })
            .WithCharacteristic(StickService, StickBattery)
            .WithCharacteristic(StickService, StickCounts)
            .WithCharacteristic(StickService, StickDoseRate)
            .WithCharacteristic(StickService, StickTemperature);
    }

    /// <summary>One second of a Stick's notifications: battery %, counts per second, dose rate (µSv/h), temperature (°C).</summary>
    public static void Send(this SimulatedPeripheral stick, ushort countRate, double doseRate, double temperature = 21.5, ushort battery = 87)
    {
        // The same four notifications go out on each call: battery, counts, dose rate, then
        // temperature.
        stick.Notify(StickService, StickBattery, UInt16(battery));
        stick.Notify(StickService, StickCounts, UInt16(countRate));
        // The dose rate goes as thousandths (0.15 µSv/h is 150) and the temperature as tenths
        // (21.5 °C is 215), each 4 bytes little-endian.
        stick.Notify(StickService, StickDoseRate, UInt32((uint)Math.Round(doseRate * 1000)));
        stick.Notify(StickService, StickTemperature, UInt32((uint)Math.Round(temperature * 10)));
    }

    public static readonly Guid GmService = Guid.Parse("FFD3A53C653F11EABC550242AC130003");
    public static readonly Guid GmCounts = Guid.Parse("644825CA653F11EABC550242AC130003");

    /// <summary>A Vallatra GM: serial "12-34" advertises as RIUMGM1234.</summary>
    public static SimulatedPeripheral Gm(string serial = "12-34") =>
        new SimulatedPeripheral("RIUMGM" + serial.Replace("-", ""))
            .WithCharacteristic(GmService, Guid.Parse("90B4A556742711EABC550242AC130003"), [0, 0, .. Convert.FromHexString(serial.Replace("-", ""))])
            .WithCharacteristic(GmService, Guid.Parse("1726218E76b011EABC550242AC130003"))
            .WithCharacteristic(GmService, GmCounts)
            .WithCharacteristic(GmService, Guid.Parse("B3F78624653F11EABC550242AC130003"));

    /// <summary>
    /// A GM's count notification: <paramref name="counts"/> counted in a window of <paramref name="milliseconds"/>, sent as its decimal
    /// digits (BCD: 1000 ms is 0x10 0x00).
    /// </summary>
    public static void SendGm(this SimulatedPeripheral gm, byte counts, int milliseconds = 1000) =>
        gm.Notify(GmService, GmCounts, [counts, 0, .. Convert.FromHexString(milliseconds.ToString("D4"))]);

    /// <summary>One second of a USB Stick "12-34": an ASCII frame "C1,counts,dose,temperature,battery,_,id-type,_,_,1C".</summary>
    public static void SendStick(this UsbSensor usb, double countRate, double doseRate, double temperature = 21.5) =>
        usb.Write(FormattableString.Invariant($"C1,{countRate},{doseRate},{temperature},87,0,RS1234-10001,0,0,1C"));

    /// <summary>
    /// On the desktop UI: connects a USB Stick "12-34" on a new pty and waits until the app shows it connected (which starts new
    /// graphs). The first frame received only starts the link.
    /// </summary>
    public static async Task<UsbSensor> ConnectUsbStick(this TestApp app)
    {
        var usb = new UsbSensor();
        await app.ConnectUsb(usb);
        // Two frames are sent because the first one only starts the link.
        usb.SendStick(42, 0.15);
        usb.SendStick(42, 0.15);
        // The wait ends once the app has stored the sensor and restarted its graphs with an empty
        // list, so later counts start from 0.
        await app.Until(() => new LastConnectedSensor().Select()[0].SerialNumber == "12-34" && GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 0);
        return usb;
    }

    static byte[] UInt16(ushort value)
    {
        var bytes = new byte[2];
        BinaryPrimitives.WriteUInt16LittleEndian(bytes, value);
        return bytes;
    }

    static byte[] UInt32(uint value)
    {
        var bytes = new byte[4];
        BinaryPrimitives.WriteUInt32LittleEndian(bytes, value);
        return bytes;
    }

    /// <summary>On the mobile UI: opens the sensors tab, waits for a running scan to end, presses the search button and waits for its end.</summary>
    public static async Task SearchBle(this TestApp app)
    {
        // The sensors tab is read from the Shell rather than named, so its title matches in any
        // culture.
        await app.Tab(app.Shell.CurrentItem.Items[0].Title);
        // Any scan already running must end first, so the press starts a new one.
        await app.Until(() => !SensorsPageViewModel.Instance.IsVisibleLoader);
        await app.Ui(() => app.Find<SearchSensorButton>().SendClicked());
        await app.Until(() => !SensorsPageViewModel.Instance.IsVisibleLoader);
    }

    /// <summary>
    /// On the mobile UI: registers the peripheral, searches from the sensors tab, taps it in the list and presses Connect.
    /// </summary>
    public static async Task ConnectBle(this TestApp app, SimulatedPeripheral peripheral)
    {
        CrossBluetoothLE.Register(peripheral);
        await app.SearchBle();
        // A BLE peripheral is listed under its advertised name.
        await app.Ui(() => app.Find<ListOfDevices>().TapItem<SensorModel>(sensor => sensor.SerialNumber == peripheral.Name));
        await app.Click(AppRes.SensorConnexionDialog_Button_Connexion, SensorConnexionDialog.Instance);
        await app.Until(() => GlobalSession.Instance.Sensor != null && !SensorConnexionDialog.Instance.IsOpen);
    }

    /// <summary>
    /// On the desktop UI: searches from the sensors page, taps the sensor's port in the list and presses Connect
    /// (the sensor shows as connected once its first frame has arrived).
    /// </summary>
    public static async Task ConnectUsb(this TestApp app, UsbSensor sensor)
    {
        await app.Menu(AppRes.MainPageDesktop_Menu_Sensor);
        await app.Ui(() => app.Find<VallatraBlueBorderButtonDesktop>().SendClicked());
        await app.Until(() => !SensorsPageViewModelDesktop.Instance.IsVisibleSearchLoader);
        // A USB sensor is listed under the pty path the app was given.
        await app.Ui(() => app.Find<ListOfSensorsDesktop>().TapItem<SensorModel>(port => port.SerialNumber == sensor.AppPort));
        await app.Click(AppRes.SensorConnexionDialog_Button_Connexion, ConnexionDialogDesktop.Instance);
    }
}

/// <summary>
/// A sensor on a USB serial link: a pty pair made by socat. The app sees <see cref="AppPort"/> (listed through VELDELIA_SERIAL_PORTS)
/// and opens it; the test writes the sensor's frames into the other end.
/// </summary>
public sealed class UsbSensor : IDisposable
{
    static readonly List<UsbSensor> Plugged = new();
    readonly Process _socat;
    readonly FileStream _sensorEnd;

    public UsbSensor()
    {
        // "-d -d" makes socat log each end's "PTY is <path>" on stderr. "raw,echo=0" passes bytes
        // unchanged and echoes nothing back.
        _socat = Process.Start(new ProcessStartInfo("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0") { RedirectStandardError = true });
        var ports = new List<string>();
        while (ports.Count < 2)
        {
            // ReadLine returns null once stderr closes, i.e. socat exited before logging both
            // ends.
            var line = _socat.StandardError.ReadLine() ?? throw new InvalidOperationException("socat gave no pty pair.");
            if (line.Contains("PTY is "))
                ports.Add(line[(line.IndexOf("PTY is ") + 7)..].Trim());
        }
        // The first logged end goes to the app and the second is kept for the test's writes.
        AppPort = ports[0];
        _sensorEnd = new FileStream(ports[1], FileMode.Open, FileAccess.Write);
        // The variable is process-wide, so the app sees only the last sensor created, and any
        // Dispose clears it.
        Environment.SetEnvironmentVariable("VELDELIA_SERIAL_PORTS", AppPort);
        // Registered so UnplugAll can reach a sensor whose test failed before disposing it.
        Plugged.Add(this);
    }

    public string AppPort { get; }

    /// <summary>Sends bytes as the sensor does, in one write.</summary>
    public void Write(byte[] bytes)
    {
        _sensorEnd.Write(bytes);
        // Flushed on every write, so each frame reaches the pty at once.
        _sensorEnd.Flush();
    }

    /// <summary>Sends ASCII frames, each ended by '\n'.</summary>
    public void Write(params string[] frames) => Write(Encoding.ASCII.GetBytes(string.Concat(frames.Select(frame => frame + "\n"))));

    /// <summary>Unplugs what a test left plugged (it failed before the end of its <c>using</c>): no socat outlives its test.</summary>
    public static void UnplugAll() => Plugged.ToList().ForEach(sensor => sensor.Dispose());

    public void Dispose()
    {
        // Dispose may run twice (from a using and from UnplugAll). Only the call that removes the
        // sensor from the list cleans up. UnplugAll iterates a copy because of this removal.
        if (!Plugged.Remove(this))
            return;
        Environment.SetEnvironmentVariable("VELDELIA_SERIAL_PORTS", null);
        _sensorEnd.Dispose();
        // socat is killed and waited for before its Process is released, so no socat outlives the
        // test.
        _socat.Kill();
        _socat.WaitForExit();
        _socat.Dispose();
    }
}
