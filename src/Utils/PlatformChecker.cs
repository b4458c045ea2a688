namespace VeldeLia.Utils;

/// <summary>
/// Tells which platform the app runs on: phones and tablets (Android, iOS) get the Mobile UI, computers (Windows, Mac) the Desktop UI.
/// </summary>
public static class PlatformChecker
{
    public static bool IsWindows() => DeviceInfo.Platform == DevicePlatform.WinUI;

    public static bool IsAndroid() => DeviceInfo.Platform == DevicePlatform.Android;

    public static bool IsiOs() => DeviceInfo.Platform == DevicePlatform.iOS;

    public static bool IsMac() => DeviceInfo.Platform == DevicePlatform.MacCatalyst;
}
