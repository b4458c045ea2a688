namespace VeldeLia.Services;

/// <summary>
/// Bluetooth permission asked before scanning for BLE sensors.
/// </summary>
public class BluetoothPermissions : Permissions.BasePlatformPermission
{
}
