/*
 * Stores the BLE device in the session, then passes it to the frame decoder for its kind. Devices
 * whose name starts with "RIUMSTICK" go to the stick decoder; all others go to the GM decoder.
 */
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Sensors.Trames.TramesBluetooth;

namespace VeldeLia.Services;

public class TramesBluetoothService
{
    public static TramesBluetoothService Instance { get; } = new TramesBluetoothService();

    public async Task DeserializeTrame(IDevice device)
    {
        GlobalSession.Instance.Bluetoothdevice = device;
        if (device.Name.StartsWith("RIUMSTICK"))
        {
            await TrameVallatraStickBleDeserializer.Instance.DeserializeTrameVallatraStickBle(device);
        }
        else
        {
            await TrameVallatraGMBleDeserializer.Instance.DeserializeTrameVallatraGmBle(device);
        }
    }
}
