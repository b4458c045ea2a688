using System.Buffers.Binary;
using Plugin.BLE;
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
        await app.Until(() => GlobalSession.Instance.Sensor != null);
    }
}
