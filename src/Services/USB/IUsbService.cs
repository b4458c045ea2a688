namespace VeldeLia.Services.USB;

/// <summary>
/// Contract of the USB sensors service (implemented by <see cref="UsbService"/>).
/// </summary>
public interface IUsbService
{
}
