// Stand-in for the Microsoft.Maui.Essentials members the app calls (the served net10.0 build throws for them): app and device
// information, file system folders, permissions (granted), and the device / OS hand-offs Geolocation, MediaPicker, Browser and
// Share. A hand-off answers with what the host or a test set (public static settings, kept until changed), else "none" (null /
// false); Browser and Share also record what was asked (public static queues, which tests read).
// Environment: MAUI_PLATFORM = Android | iOS | WinUI | MacCatalyst (default Android), MAUI_IDIOM = Phone | Tablet | Desktop
// (default Phone for Android/iOS, Desktop for WinUI/MacCatalyst), MAUI_APPDATA = the app data folder (default: the user's local
// data folder + "VeldeLia"). They are read at each call.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Devices;

namespace Microsoft.Maui.ApplicationModel
{
    public enum AppTheme { Unspecified, Light }

    public interface IAppInfo
    {
        string Name { get; }
        string VersionString { get; }
        string BuildString { get; }
    }

    /// <summary>The app's name is "VeldeLia"; its version is the version of the assembly of the running Application
    /// (major.minor.build; the build string is the revision).</summary>
    public static class AppInfo
    {
        sealed class Info : IAppInfo
        {
            static Version AppVersion =>
                (Controls.Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly())?.GetName().Version ?? new Version(1, 0, 0, 0);

            public string Name => "VeldeLia";
            public string VersionString => AppVersion.ToString(3);
            public string BuildString => Math.Max(AppVersion.Revision, 0).ToString();
        }

        public static IAppInfo Current { get; } = new Info();
        public static string Name => Current.Name;
    }

    public static class VersionTracking
    {
        /// <summary>MAUI keeps a history of the versions run; nothing here reads it, so there is nothing to record.</summary>
        public static void Track() { }

        public static string CurrentVersion => AppInfo.Current.VersionString;
        public static string CurrentBuild => AppInfo.Current.BuildString;
    }

    public enum BrowserLaunchMode { SystemPreferred }

    public interface IBrowser
    {
        Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred);
    }

    /// <summary>Opening a page is handed to the OS: the request is recorded in Requests and answered with OpenResult.</summary>
    public static class Browser
    {
        sealed class Handoff : IBrowser
        {
            public Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred)
            {
                Requests.Enqueue((uri, launchMode));
                return Task.FromResult(OpenResult);
            }
        }

        public static ConcurrentQueue<(Uri Uri, BrowserLaunchMode LaunchMode)> Requests { get; } = new();

        /// <summary>What the OS answers (whether a browser opened); false unless set.</summary>
        public static bool OpenResult { get; set; }

        public static IBrowser Default { get; } = new Handoff();

        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode) => Default.OpenAsync(uri, launchMode);
    }

    public enum PermissionStatus { Granted }

    public class PermissionException : UnauthorizedAccessException
    {
    }

    /// <summary>Every permission is granted.</summary>
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePlatformPermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePlatformPermission, new() =>
            new TPermission().RequestAsync();

        public class BasePlatformPermission
        {
            public Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
            public Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class LocationAlways : BasePlatformPermission { }
    }
}

namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    using Microsoft.Maui.Storage;

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath) { }
    }

    public class ShareFileRequest
    {
        public ShareFile File { get; set; }
    }

    public interface IShare
    {
        Task RequestAsync(ShareFileRequest request);
    }

    /// <summary>Sharing is handed to the OS: each request is recorded in Requests.</summary>
    public static class Share
    {
        sealed class Handoff : IShare
        {
            public Task RequestAsync(ShareFileRequest request)
            {
                Requests.Enqueue(request);
                return Task.CompletedTask;
            }
        }

        public static ConcurrentQueue<ShareFileRequest> Requests { get; } = new();

        public static IShare Default { get; } = new Handoff();
    }
}

namespace Microsoft.Maui.Devices
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string _name;

        DevicePlatform(string name) => _name = name;

        public static DevicePlatform Android { get; } = new("Android");
        public static DevicePlatform iOS { get; } = new("iOS");
        public static DevicePlatform WinUI { get; } = new("WinUI");
        public static DevicePlatform MacCatalyst { get; } = new("MacCatalyst");

        public bool Equals(DevicePlatform other) => _name == other._name;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;
        public override string ToString() => _name ?? string.Empty;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string _name;

        DeviceIdiom(string name) => _name = name;

        public static DeviceIdiom Phone { get; } = new("Phone");
        public static DeviceIdiom Tablet { get; } = new("Tablet");
        public static DeviceIdiom Desktop { get; } = new("Desktop");

        public bool Equals(DeviceIdiom other) => _name == other._name;
        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;
        public override string ToString() => _name ?? string.Empty;
        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);
        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public interface IDeviceInfo
    {
        string Manufacturer { get; }
        string Model { get; }
        Version Version { get; }
        DevicePlatform Platform { get; }
        DeviceIdiom Idiom { get; }
    }

    /// <summary>The device the host was started for (MAUI_PLATFORM, MAUI_IDIOM).</summary>
    public static class DeviceInfo
    {
        sealed class Info : IDeviceInfo
        {
            public DevicePlatform Platform =>
                Environment.GetEnvironmentVariable("MAUI_PLATFORM") switch
                {
                    null or "" => DevicePlatform.Android,
                    var name when name.Equals("Android", StringComparison.OrdinalIgnoreCase) => DevicePlatform.Android,
                    var name when name.Equals("iOS", StringComparison.OrdinalIgnoreCase) => DevicePlatform.iOS,
                    var name when name.Equals("WinUI", StringComparison.OrdinalIgnoreCase) => DevicePlatform.WinUI,
                    var name when name.Equals("MacCatalyst", StringComparison.OrdinalIgnoreCase) => DevicePlatform.MacCatalyst,
                    var name => throw new InvalidOperationException($"MAUI_PLATFORM '{name}' is not Android, iOS, WinUI or MacCatalyst."),
                };

            public DeviceIdiom Idiom =>
                Environment.GetEnvironmentVariable("MAUI_IDIOM") switch
                {
                    null or "" => Platform == DevicePlatform.Android || Platform == DevicePlatform.iOS ? DeviceIdiom.Phone : DeviceIdiom.Desktop,
                    var name when name.Equals("Phone", StringComparison.OrdinalIgnoreCase) => DeviceIdiom.Phone,
                    var name when name.Equals("Tablet", StringComparison.OrdinalIgnoreCase) => DeviceIdiom.Tablet,
                    var name when name.Equals("Desktop", StringComparison.OrdinalIgnoreCase) => DeviceIdiom.Desktop,
                    var name => throw new InvalidOperationException($"MAUI_IDIOM '{name}' is not Phone, Tablet or Desktop."),
                };

            /// <summary>The device is the one the host simulates: a "Simulated" phone, tablet or desktop, whose system version is
            /// that of the machine the host runs on.</summary>
            public string Manufacturer => "Simulated";
            public string Model => Idiom.ToString();
            public Version Version => Environment.OSVersion.Version;
        }

        public static IDeviceInfo Current { get; } = new Info();
        public static DevicePlatform Platform => Current.Platform;
        public static DeviceIdiom Idiom => Current.Idiom;
    }

    public readonly struct DisplayInfo
    {
        internal DisplayInfo(double height, double density)
        {
            Height = height;
            Density = density;
        }

        /// <summary>Pixels.</summary>
        public double Height { get; }
        public double Density { get; }
    }

    /// <summary>A screen as the current idiom's devices commonly have.</summary>
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo =>
            DeviceInfo.Idiom == DeviceIdiom.Phone ? new DisplayInfo(2400, 2.75)
            : DeviceInfo.Idiom == DeviceIdiom.Tablet ? new DisplayInfo(2560, 2)
            : new DisplayInfo(1080, 1);
    }
}

namespace Microsoft.Maui.Devices.Sensors
{
    public enum GeolocationAccuracy { Lowest, Best }

    /// <summary>The accuracy and timeout are the device's to apply.</summary>
    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout) { }
    }

    public class Location
    {
        public Location(double latitude, double longitude, double? altitude = null)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
        public double? Altitude { get; }
    }

    public interface IGeolocation
    {
        Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken = default);
    }

    /// <summary>The position comes from the device: each request is answered with LocationResult.</summary>
    public static class Geolocation
    {
        sealed class Handoff : IGeolocation
        {
            public Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken = default) =>
                Task.FromResult(LocationResult);
        }

        /// <summary>Where the device is; null (no position) unless set.</summary>
        public static Location LocationResult { get; set; }

        public static IGeolocation Default { get; } = new Handoff();
    }
}

namespace Microsoft.Maui.Media
{
    using Microsoft.Maui.Storage;

    public interface IMediaPicker
    {
        bool IsCaptureSupported { get; }
        Task<FileResult> PickPhotoAsync();
        Task<FileResult> CapturePhotoAsync();
    }

    /// <summary>Photos come from the device: a pick or a capture is answered with PickPhotoResult / CapturePhotoResult
    /// (null: the user cancelled).</summary>
    public static class MediaPicker
    {
        sealed class Handoff : IMediaPicker
        {
            public bool IsCaptureSupported => CaptureSupported;
            public Task<FileResult> PickPhotoAsync() => Task.FromResult(PickPhotoResult);
            public Task<FileResult> CapturePhotoAsync() => Task.FromResult(CapturePhotoResult);
        }

        /// <summary>Whether the device has a camera; false unless set.</summary>
        public static bool CaptureSupported { get; set; }

        public static FileResult PickPhotoResult { get; set; }
        public static FileResult CapturePhotoResult { get; set; }

        public static IMediaPicker Default { get; } = new Handoff();
    }
}

namespace Microsoft.Maui.Storage
{
    public class FileBase
    {
        public FileBase(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath) { }
    }

    /// <summary>The app's folders, under MAUI_APPDATA (read at each call) or the user's local data folder + "VeldeLia"; created on demand.</summary>
    public static class FileSystem
    {
        public static string AppDataDirectory =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("MAUI_APPDATA") is { Length: > 0 } folder
                ? folder
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VeldeLia")).FullName;

        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(AppDataDirectory, "cache")).FullName;
    }
}
