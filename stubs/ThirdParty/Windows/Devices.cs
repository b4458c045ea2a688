// Stand-in for the WinRT Windows.Devices.Enumeration / Windows.Devices.SerialCommunication API (not served here). The serial ports named
// in the environment variable VELDELIA_SERIAL_PORTS (';' or ',' between them, e.g. a socat pty /dev/pts/5) are listed as the USB serial
// devices of the sensors (Windows-style ids with VID_03EB / PID_2404); the app then opens their PortName with System.IO.Ports.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;

namespace Windows.Devices.Enumeration
{
    public class DeviceInformation
    {
        internal DeviceInformation(string id) => Id = id;

        public string Id { get; }

        /// <summary>The devices that match a selector: SerialDevice.GetDeviceSelector() gives the serial ports; other selectors give none.</summary>
        public static Task<DeviceInformationCollection> FindAllAsync(string aqsFilter)
        {
            var ports = aqsFilter == Windows.Devices.SerialCommunication.SerialDevice.GetDeviceSelector()
                ? Windows.Devices.SerialCommunication.SerialDevice.PresentPorts()
                : Enumerable.Empty<string>();
            var devices = ports.Select(port => new DeviceInformation(Windows.Devices.SerialCommunication.SerialDevice.IdOf(port))).ToList();
            return Task.FromResult(new DeviceInformationCollection(devices));
        }
    }

    public class DeviceInformationCollection : ReadOnlyCollection<DeviceInformation>
    {
        internal DeviceInformationCollection(IList<DeviceInformation> devices) : base(devices) { }
    }
}

namespace Windows.Devices.SerialCommunication
{
    public sealed class SerialDevice : IDisposable
    {
        /// <summary>Opaque to the app: it hands it back to FindAllAsync.</summary>
        const string Selector = "serial ports";
        /// <summary>The USB vendor and product ids of the sensors, as UsbService looks for them in a device id.</summary>
        const string IdPrefix = "USB#VID_03EB&PID_2404#";

        SerialDevice(string portName) => PortName = portName;

        public string PortName { get; }

        public static string GetDeviceSelector() => Selector;

        /// <summary>The device with this id, or null when it is not (or no longer) present.</summary>
        public static Task<SerialDevice> FromIdAsync(string deviceId)
        {
            var port = PresentPorts().FirstOrDefault(candidate => IdOf(candidate) == deviceId);
            return Task.FromResult(port == null ? null : new SerialDevice(port));
        }

        public void Dispose() { }

        internal static string IdOf(string port) => IdPrefix + Uri.EscapeDataString(port);

        /// <summary>The ports of VELDELIA_SERIAL_PORTS that exist (a device path that is gone is unplugged).</summary>
        internal static IEnumerable<string> PresentPorts() =>
            (Environment.GetEnvironmentVariable("VELDELIA_SERIAL_PORTS") ?? string.Empty)
                .Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Where(port => !Path.IsPathRooted(port) || File.Exists(port))
                .Distinct();
    }
}
