
/*
 * Wraps the Bluetooth permission check and request. Each returns true only when the status is
 * Granted, and any exception from the permission call gives false.
 */
namespace VeldeLia.Services;

public class PermissionsService
{

    public static PermissionsService Instance { get; } = new PermissionsService();
    public async Task<bool> CheckBluetoothStatus()
    {
        try
        {
            var status = await new BluetoothPermissions().CheckStatusAsync();
            return status == PermissionStatus.Granted;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public async Task<bool> RequestBluetoothAccess()
    {
        try
        {
            var status = await new BluetoothPermissions().RequestAsync();

            return status == PermissionStatus.Granted;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
