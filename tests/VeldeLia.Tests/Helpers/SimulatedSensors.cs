using System.Buffers.Binary;
using Plugin.BLE;
using VeldeLia.Datas;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Sensors.Trames.TramesUsb;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectingComponents;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsNotConnectedComponents;

namespace VeldeLia.Tests.Helpers;

/// <summary>
/// Vallatra sensors as BLE peripherals of the Plugin.BLE stand-in, sending the bytes the real ones send,
/// and the user's steps to connect one from the sensors page.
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
        var id = Convert.FromHexString(serial.Replace("-", ""));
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
        stick.Notify(StickService, StickBattery, UInt16(battery));
        stick.Notify(StickService, StickCounts, UInt16(countRate));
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

    /// <summary>A GM's count notification: <paramref name="counts"/> counted in one second (the time is sent as the decimal digits "1000" ms).</summary>
    public static void SendGm(this SimulatedPeripheral gm, byte counts) => gm.Notify(GmService, GmCounts, new byte[] { counts, 0, 0x10, 0x00 });

    /// <summary>
    /// An ASCII frame of a USB sensor, handed to the app's frame reader as UsbService does with what the serial port read.
    /// Stick: "C1,counts,dose,temperature,battery,_,id-type,_,_,1C"; GM: "C1,id-_,_,counts,temperature x10,battery,time ms,_,1C".
    /// </summary>
    public static void UsbFrame(FormattableString frame) => TrameUsbDeserializerSelector.Instance.DeserializeUsbTrame(FormattableString.Invariant(frame));

    /// <summary>One second of a USB Stick "12-34" (serial frames until a pty helper feeds a real port).</summary>
    public static void SendUsbStick(double countRate, double doseRate) => UsbFrame($"C1,{countRate},{doseRate},21.5,87,0,RS1234-10001,0,0,1C");

    /// <summary>On the desktop UI: a USB Stick's first frame, then the wait until the app shows it connected (which starts new graphs).</summary>
    public static async Task ConnectUsbStick(this TestApp app)
    {
        SendUsbStick(42, 0.15);
        await app.Until(() => new LastConnectedSensor().Select()[0].SerialNumber == "12-34" && GraphsPageViewModelDesktop.Instance.DoseRateList.Count == 0);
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

    /// <summary>
    /// On the mobile UI: registers the peripheral, searches from the sensors tab, taps it in the list and presses Connect.
    /// </summary>
    public static async Task ConnectBle(this TestApp app, SimulatedPeripheral peripheral)
    {
        CrossBluetoothLE.Register(peripheral);
        await app.Tab(app.Shell.CurrentItem.Items[0].Title);
        await app.Until(() => !SensorsPageViewModel.Instance.IsVisibleLoader);
        await app.Ui(() => app.Find<SearchSensorButton>().SendClicked());
        await app.Until(() => !SensorsPageViewModel.Instance.IsVisibleLoader);
        await app.Ui(() =>
        {
            var list = app.Find<ListOfDevices>();
            list.SendItemTapped(list.DataSource.DisplayItems.Cast<object>().Single());
        });
        await app.Ui(() => app.Find<Button>(button => button.Text == AppRes.SensorConnexionDialog_Button_Connexion, SensorConnexionDialog.Instance).SendClicked());
        await app.Until(() => GlobalSession.Instance.Sensor != null && !SensorConnexionDialog.Instance.IsOpen);
    }
}
