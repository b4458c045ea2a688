// Stand-in for Plugin.BLE (not served here). A BLE peripheral is a device: tests and the host register SimulatedPeripheral objects
// (name, services, characteristic values) with CrossBluetoothLE.Register; the adapter's scan reports them, connects to them, reads their
// characteristics and passes on the notifications they push (SimulatedPeripheral.Notify). The bytes are the app's to parse.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Plugin.BLE.Abstractions
{
    /// <summary>
    /// Only two states here; Plugin.BLE's DeviceState also has Connecting and Limited, so code that
    /// checks for those never sees them.
    /// </summary>
    public enum DeviceState { Disconnected, Connected }
}

namespace Plugin.BLE.Abstractions.Exceptions
{
    public class DeviceConnectionException : Exception
    {
        /// <summary>
        /// Only a message here; Plugin.BLE's DeviceConnectionException also carries the device's
        /// DeviceId and DeviceName.
        /// </summary>
        public DeviceConnectionException(string message) : base(message) { }
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; init; }
    }

    public class CharacteristicUpdatedEventArgs : System.EventArgs
    {
        public CharacteristicUpdatedEventArgs(ICharacteristic characteristic) => Characteristic = characteristic;

        public ICharacteristic Characteristic { get; }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    /// <summary>
    /// Three states here; Plugin.BLE's BluetoothState also has Unavailable, Unauthorized, TurningOn
    /// and TurningOff, which this stub never reports.
    /// </summary>
    public enum BluetoothState { Unknown, On, Off }

    public interface IBluetoothLE
    {
        BluetoothState State { get; }
        IAdapter Adapter { get; }
    }

    public interface IAdapter
    {
        /// <summary>How long a scan lasts, in milliseconds.</summary>
        int ScanTimeout { get; set; }

        event EventHandler<DeviceEventArgs> DeviceDiscovered;

        /// <summary>Scans until ScanTimeout elapses or StopScanningForDevicesAsync is called.</summary>
        Task StartScanningForDevicesAsync();
        Task StopScanningForDevicesAsync();
        Task ConnectToDeviceAsync(IDevice device);
        Task DisconnectDeviceAsync(IDevice device);
    }

    public interface IDevice
    {
        string Name { get; }
        int Rssi { get; }

        /// <summary>The service with this id, or null (also while the device is not connected).</summary>
        Task<IService> GetServiceAsync(Guid id);
    }

    public interface IService
    {
        /// <summary>The characteristic with this id, or null.</summary>
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        /// <summary>The last value read or notified.</summary>
        byte[] Value { get; }

        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
        Task<(byte[] data, int resultCode)> ReadAsync();
        Task StartUpdatesAsync();
    }
}

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        static readonly BluetoothLE _current = new();

        public static IBluetoothLE Current => _current;

        /// <summary>Puts a peripheral in range: scans report it, the adapter can connect to it.</summary>
        public static void Register(SimulatedPeripheral peripheral) => _current.Register(peripheral);

        /// <summary>Removes every peripheral (connected ones are disconnected) and turns Bluetooth back on.</summary>
        public static void Clear() => _current.Clear();

        /// <summary>Sets the state of the phone's Bluetooth (when it is not On, connections drop and scans find nothing).</summary>
        public static void SetState(BluetoothState state) => _current.SetState(state);
    }

    /// <summary>A BLE peripheral in range of the phone: its name, signal, services and the values of their characteristics.</summary>
    public sealed class SimulatedPeripheral
    {
        readonly Dictionary<Guid, Dictionary<Guid, byte[]>> _services = new();

        public SimulatedPeripheral(string name)
        {
            Name = name;
            Device = new SimulatedDevice(this);
        }

        public string Name { get; }
        public int Rssi { get; set; } = -60;

        /// <summary>The phone's view of this peripheral (what scans report).</summary>
        internal SimulatedDevice Device { get; }

        /// <summary>Adds a characteristic (and its service if new) with an initial value.</summary>
        public SimulatedPeripheral WithCharacteristic(Guid serviceId, Guid characteristicId, byte[] value = null)
        {
            lock (_services)
            {
                if (!_services.TryGetValue(serviceId, out var characteristics))
                    _services[serviceId] = characteristics = new Dictionary<Guid, byte[]>();
                characteristics[characteristicId] = value ?? Array.Empty<byte>();
            }
            return this;
        }

        /// <summary>Changes a value (what the next read gives) and notifies it to the phone, if the characteristic's updates were
        /// started while connected.</summary>
        public void Notify(Guid serviceId, Guid characteristicId, byte[] value)
        {
            lock (_services)
                _services[serviceId][characteristicId] = value.ToArray();
            Device.Notified(serviceId, characteristicId, value.ToArray());
        }

        internal bool HasService(Guid serviceId)
        {
            lock (_services) return _services.ContainsKey(serviceId);
        }

        internal bool HasCharacteristic(Guid serviceId, Guid characteristicId)
        {
            lock (_services) return _services.TryGetValue(serviceId, out var characteristics) && characteristics.ContainsKey(characteristicId);
        }

        internal byte[] Read(Guid serviceId, Guid characteristicId)
        {
            lock (_services) return _services[serviceId][characteristicId].ToArray();
        }
    }

    sealed class BluetoothLE : IBluetoothLE
    {
        readonly Adapter _adapter;

        public BluetoothLE() => _adapter = new Adapter(this);

        public BluetoothState State { get; private set; } = BluetoothState.On;
        public bool IsOn => State == BluetoothState.On;
        public IAdapter Adapter => _adapter;

        public void Register(SimulatedPeripheral peripheral) => _adapter.Register(peripheral);

        public void Clear()
        {
            _adapter.Clear();
            SetState(BluetoothState.On);
        }

        /// <summary>
        /// Connections dropped when Bluetooth goes off raise no event here, because this adapter
        /// has none of the DeviceDisconnected or DeviceConnectionLost events that Plugin.BLE's
        /// adapter offers.
        /// </summary>
        public void SetState(BluetoothState state)
        {
            State = state;
            if (state != BluetoothState.On)
                _adapter.Clear(keepPeripherals: true);
        }
    }

    sealed class Adapter : IAdapter
    {
        const int DefaultScanTimeout = 10000;

        readonly BluetoothLE _bluetooth;
        readonly List<SimulatedPeripheral> _peripherals = new();
        readonly List<SimulatedDevice> _connected = new();
        CancellationTokenSource _scan;
        List<SimulatedPeripheral> _reported;

        public Adapter(BluetoothLE bluetooth) => _bluetooth = bluetooth;

        public int ScanTimeout { get; set; } = DefaultScanTimeout;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;

        public async Task StartScanningForDevicesAsync()
        {
            if (_scan != null || !_bluetooth.IsOn)
                return;
            using var scan = new CancellationTokenSource();
            _scan = scan;
            _reported = new List<SimulatedPeripheral>();
            List<SimulatedPeripheral> inRange;
            lock (_peripherals) inRange = _peripherals.ToList();
            inRange.ForEach(Report);
            try
            {
                await Task.Delay(ScanTimeout, scan.Token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _scan = null;
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            _scan?.Cancel();
            return Task.CompletedTask;
        }

        /// <summary>Reports a peripheral to the current scan, once, unless it is connected (a connected peripheral no longer advertises).</summary>
        void Report(SimulatedPeripheral peripheral)
        {
            var reported = _reported;
            if (_scan == null || reported == null || reported.Contains(peripheral) || peripheral.Device.State == DeviceState.Connected)
                return;
            reported.Add(peripheral);
            DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = peripheral.Device });
        }

        public Task ConnectToDeviceAsync(IDevice device)
        {
            var simulated = device as SimulatedDevice ?? throw new ArgumentNullException(nameof(device));
            bool inRange;
            lock (_peripherals) inRange = _peripherals.Contains(simulated.Peripheral);
            if (!_bluetooth.IsOn || !inRange)
                throw new DeviceConnectionException($"Could not connect to {device.Name}: it is not in range.");
            lock (_connected)
                if (!_connected.Contains(simulated))
                    _connected.Add(simulated);
            simulated.State = DeviceState.Connected;
            return Task.CompletedTask;
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            var simulated = device as SimulatedDevice ?? throw new ArgumentNullException(nameof(device));
            lock (_connected) _connected.Remove(simulated);
            simulated.Disconnected();
            return Task.CompletedTask;
        }

        public void Register(SimulatedPeripheral peripheral)
        {
            lock (_peripherals)
                if (!_peripherals.Contains(peripheral))
                    _peripherals.Add(peripheral);
            Report(peripheral);
        }

        /// <summary>Drops every connection, and the peripherals unless they stay in range.</summary>
        public void Clear(bool keepPeripherals = false)
        {
            StopScanningForDevicesAsync();
            List<SimulatedDevice> connected;
            lock (_connected) connected = _connected.ToList();
            foreach (var device in connected)
                DisconnectDeviceAsync(device);
            if (keepPeripherals)
                return;
            lock (_peripherals) _peripherals.Clear();
            ScanTimeout = DefaultScanTimeout;
        }
    }

    sealed class SimulatedDevice : IDevice
    {
        readonly Dictionary<Guid, SimulatedService> _services = new();

        public SimulatedDevice(SimulatedPeripheral peripheral) => Peripheral = peripheral;

        public SimulatedPeripheral Peripheral { get; }
        public string Name => Peripheral.Name;
        public int Rssi => Peripheral.Rssi;
        public DeviceState State { get; set; }

        public Task<IService> GetServiceAsync(Guid id)
        {
            if (State != DeviceState.Connected || !Peripheral.HasService(id))
                return Task.FromResult<IService>(null);
            lock (_services)
            {
                if (!_services.TryGetValue(id, out var service))
                    _services[id] = service = new SimulatedService(this, id);
                return Task.FromResult<IService>(service);
            }
        }

        public void Notified(Guid serviceId, Guid characteristicId, byte[] value)
        {
            SimulatedService service;
            lock (_services)
                if (State != DeviceState.Connected || !_services.TryGetValue(serviceId, out service))
                    return;
            service.Notified(characteristicId, value);
        }

        public void Disconnected()
        {
            State = DeviceState.Disconnected;
            lock (_services)
            {
                foreach (var service in _services.Values)
                    service.StopAllUpdates();
                _services.Clear();
            }
        }
    }

    sealed class SimulatedService : IService
    {
        readonly Dictionary<Guid, SimulatedCharacteristic> _characteristics = new();

        public SimulatedService(SimulatedDevice device, Guid id) => (Device, Id) = (device, id);

        public Guid Id { get; }
        public SimulatedDevice Device { get; }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            if (!Device.Peripheral.HasCharacteristic(Id, id))
                return Task.FromResult<ICharacteristic>(null);
            lock (_characteristics)
            {
                if (!_characteristics.TryGetValue(id, out var characteristic))
                    _characteristics[id] = characteristic = new SimulatedCharacteristic(this, id);
                return Task.FromResult<ICharacteristic>(characteristic);
            }
        }

        public void Notified(Guid characteristicId, byte[] value)
        {
            SimulatedCharacteristic characteristic;
            lock (_characteristics)
                if (!_characteristics.TryGetValue(characteristicId, out characteristic))
                    return;
            characteristic.Notified(value);
        }

        public void StopAllUpdates()
        {
            lock (_characteristics)
                foreach (var characteristic in _characteristics.Values)
                    characteristic.IsUpdating = false;
        }
    }

    sealed class SimulatedCharacteristic : ICharacteristic
    {
        readonly SimulatedService _service;
        readonly Guid _id;

        public SimulatedCharacteristic(SimulatedService service, Guid id) => (_service, _id) = (service, id);

        public byte[] Value { get; private set; } = Array.Empty<byte>();
        internal bool IsUpdating { get; set; }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        /// <summary>
        /// The read does not check whether the characteristic can be read, and the result code is
        /// always 0; in Plugin.BLE, reading a characteristic that does not support reads throws
        /// InvalidOperationException.
        /// </summary>
        public Task<(byte[] data, int resultCode)> ReadAsync()
        {
            EnsureConnected();
            Value = _service.Device.Peripheral.Read(_service.Id, _id);
            return Task.FromResult((Value.ToArray(), 0));
        }

        /// <summary>
        /// This does not check whether the characteristic supports notifications, so updates start
        /// for any characteristic; Plugin.BLE throws InvalidOperationException when the
        /// characteristic cannot update.
        /// </summary>
        public Task StartUpdatesAsync()
        {
            EnsureConnected();
            IsUpdating = true;
            return Task.CompletedTask;
        }

        public void Notified(byte[] value)
        {
            if (!IsUpdating)
                return;
            Value = value;
            ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
        }

        void EnsureConnected()
        {
            if (_service.Device.State != DeviceState.Connected)
                throw new InvalidOperationException($"{_service.Device.Name} is not connected.");
        }
    }
}
