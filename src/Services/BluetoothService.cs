using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;

namespace VeldeLia.Services;

/// <summary>
/// Finds, connects and disconnects the Vallatra sensors over Bluetooth LE.
/// </summary>
public class BluetoothService
{
    public static BluetoothService Instance { get; } = new BluetoothService();

    private static IAdapter Adapter => CrossBluetoothLE.Current.Adapter;

    #region State

    public Task<bool> IsBluetoothStateOn() => Task.FromResult(CrossBluetoothLE.Current.State == BluetoothState.On);

    public Task<bool> IsBluetoothStateUnKnow() => Task.FromResult(CrossBluetoothLE.Current.State == BluetoothState.Unknown);

    #endregion

    #region Search

    /// <summary>
    /// Scans for BLE devices and lists the Vallatra sensors found; hides the loader when the scan ends.
    /// </summary>
    public async Task StartSearchBleDevices()
    {
        Adapter.DeviceDiscovered += OnDeviceDiscovered;
        try
        {
            await Adapter.StartScanningForDevicesAsync();
        }
        finally
        {
            Adapter.DeviceDiscovered -= OnDeviceDiscovered;
            SensorsPageViewModel.Instance.SetVisibleSearchButtonOrLoader(false);
        }
    }

    /// <summary>
    /// A Vallatra Stick advertises as RIUMSTICK..., a Vallatra GM as RIUMGM...; other devices are not listed.
    /// </summary>
    private void OnDeviceDiscovered(object sender, DeviceEventArgs e)
    {
        string name = e.Device.Name ?? "";
        if (name.StartsWith("RIUMSTICK"))
        {
            SensorsPageViewModel.Instance.AddVallatraStickBleToList(e.Device);
        }
        else if (name.StartsWith("RIUMGM"))
        {
            SensorsPageViewModel.Instance.AddVallatraGmBleToList(e.Device);
        }
    }

    #endregion

    #region Connect

    /// <summary>
    /// Connects to the sensor and starts reading its frames.
    /// </summary>
    public async Task<bool> ConnectBluetootSensor(IDevice device)
    {
        if (device == null)
        {
            return false;
        }

        try
        {
            await Adapter.StopScanningForDevicesAsync();
            await Adapter.ConnectToDeviceAsync(device);
            await TramesBluetoothService.Instance.DeserializeTrame(device);
            return true;
        }
        catch (DeviceConnectionException)
        {
            return false;
        }
    }

    public async Task DisconnectBluetoothDevice(IDevice? device)
    {
        if (device != null)
        {
            await Adapter.DisconnectDeviceAsync(device);
        }
    }

    #endregion
}
