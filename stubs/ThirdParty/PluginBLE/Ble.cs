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
    public enum DeviceState { Disconnected, Connecting, Connected, Limited }

    public struct ConnectParameters
    {
        public ConnectParameters(bool autoConnect = false, bool forceBleTransport = false) =>
            (AutoConnect, ForceBleTransport) = (autoConnect, forceBleTransport);

        public bool AutoConnect { get; }
        public bool ForceBleTransport { get; }
    }
}

namespace Plugin.BLE.Abstractions.Exceptions
{
    public class DeviceConnectionException : Exception
    {
        public DeviceConnectionException(Guid deviceId, string deviceName, string message) : base(message) =>
            (DeviceId, DeviceName) = (deviceId, deviceName);

        public Guid DeviceId { get; }
        public string DeviceName { get; }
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
    public enum BluetoothState { Unknown, Unavailable, Unauthorized, TurningOn, On, TurningOff, Off }

    public interface IBluetoothLE
    {
        BluetoothState State { get; }
        bool IsOn { get; }
        IAdapter Adapter { get; }
    }

    public interface IAdapter
    {
        bool IsScanning { get; }

        /// <summary>How long a scan lasts, in milliseconds.</summary>
        int ScanTimeout { get; set; }

        IReadOnlyList<IDevice> ConnectedDevices { get; }
        event EventHandler<DeviceEventArgs> DeviceDiscovered;

        /// <summary>Scans until ScanTimeout elapses, StopScanningForDevicesAsync is called or the token is cancelled.</summary>
        Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false,
            CancellationToken cancellationToken = default);
        Task StopScanningForDevicesAsync();
        Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default);
        Task DisconnectDeviceAsync(IDevice device, CancellationToken cancellationToken = default);
    }

    public interface IDevice
    {
        Guid Id { get; }
        string Name { get; }
        int Rssi { get; }
        DeviceState State { get; }

        /// <summary>The service with this id, or null (also while the device is not connected).</summary>
        Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default);
    }

    public interface IService
    {
        Guid Id { get; }
        IDevice Device { get; }

        /// <summary>The characteristic with this id, or null.</summary>
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        Guid Id { get; }
        IService Service { get; }

        /// <summary>The last value read or notified.</summary>
        byte[] Value { get; }

        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
        Task<(byte[] data, int resultCode)> ReadAsync(CancellationToken cancellationToken = default);
        Task StartUpdatesAsync(CancellationToken cancellationToken = default);
        Task StopUpdatesAsync(CancellationToken cancellationToken = default);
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

        public SimulatedPeripheral(string name, Guid id = default, int rssi = -60)
        {
            Name = name;
            Id = id == default ? Guid.NewGuid() : id;
            Rssi = rssi;
            Device = new SimulatedDevice(this);
        }

        public string Name { get; }
        public Guid Id { get; }
        public int Rssi { get; set; }

        /// <summary>The phone's view of this peripheral (what scans report).</summary>
        public IDevice Device { get; }

        internal IEnumerable<Guid> ServiceIds => _services.Keys;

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

        /// <summary>Changes the value that the next read gives, without notifying.</summary>
        public void SetValue(Guid serviceId, Guid characteristicId, byte[] value)
        {
            lock (_services)
                _services[serviceId][characteristicId] = value.ToArray();
        }

        /// <summary>Changes a value and notifies it to the phone, if the characteristic's updates were started while connected.</summary>
        public void Notify(Guid serviceId, Guid characteristicId, byte[] value)
        {
            SetValue(serviceId, characteristicId, value);
            ((SimulatedDevice)Device).Notified(serviceId, characteristicId, value.ToArray());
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
        BluetoothState _state = BluetoothState.On;

        public BluetoothLE() => _adapter = new Adapter(this);

        public BluetoothState State => _state;
        public bool IsOn => _state == BluetoothState.On;
        public IAdapter Adapter => _adapter;

        public void Register(SimulatedPeripheral peripheral) => _adapter.Register(peripheral);

        public void Clear()
        {
            _adapter.Clear();
            SetState(BluetoothState.On);
        }

        public void SetState(BluetoothState state)
        {
            _state = state;
            if (state != BluetoothState.On)
                _adapter.Clear(keepPeripherals: true);
        }
    }

    sealed class Adapter : IAdapter
    {
        const int DefaultScanTimeout = 10000;

        readonly BluetoothLE _bluetooth;
        readonly List<SimulatedPeripheral> _peripherals = new();
        readonly List<IDevice> _connected = new();
        CancellationTokenSource _scan;
        List<SimulatedPeripheral> _reported;
        Func<IDevice, bool> _scanFilter;

        public Adapter(BluetoothLE bluetooth) => _bluetooth = bluetooth;

        public bool IsScanning => _scan != null;
        public int ScanTimeout { get; set; } = DefaultScanTimeout;

        public IReadOnlyList<IDevice> ConnectedDevices
        {
            get { lock (_connected) return _connected.ToArray(); }
        }

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;

        public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null,
            bool allowDuplicatesKey = false, CancellationToken cancellationToken = default)
        {
            if (IsScanning || !_bluetooth.IsOn)
                return;
            using var scan = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _scan = scan;
            _reported = new List<SimulatedPeripheral>();
            _scanFilter = device => (serviceUuids == null || serviceUuids.Length == 0
                    || serviceUuids.Any(((SimulatedDevice)device).Peripheral.HasService))
                && (deviceFilter == null || deviceFilter(device));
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
            if (_scan == null || reported == null || reported.Contains(peripheral) || peripheral.Device.State == DeviceState.Connected
                || !_scanFilter(peripheral.Device))
                return;
            reported.Add(peripheral);
            DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = peripheral.Device });
        }

        public Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var simulated = device as SimulatedDevice ?? throw new ArgumentNullException(nameof(device));
            bool inRange;
            lock (_peripherals) inRange = _peripherals.Contains(simulated.Peripheral);
            if (!_bluetooth.IsOn || !inRange)
                throw new DeviceConnectionException(device.Id, device.Name, $"Could not connect to {device.Name}: it is not in range.");
            lock (_connected)
                if (!_connected.Contains(device))
                    _connected.Add(device);
            simulated.State = DeviceState.Connected;
            return Task.CompletedTask;
        }

        public Task DisconnectDeviceAsync(IDevice device, CancellationToken cancellationToken = default)
        {
            var simulated = device as SimulatedDevice ?? throw new ArgumentNullException(nameof(device));
            lock (_connected) _connected.Remove(device);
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
            foreach (var device in ConnectedDevices)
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
        public Guid Id => Peripheral.Id;
        public string Name => Peripheral.Name;
        public int Rssi => Peripheral.Rssi;
        public DeviceState State { get; set; }

        public Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default)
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

        public override string ToString() => Name;
    }

    sealed class SimulatedService : IService
    {
        readonly SimulatedDevice _device;
        readonly Dictionary<Guid, SimulatedCharacteristic> _characteristics = new();

        public SimulatedService(SimulatedDevice device, Guid id) => (_device, Id) = (device, id);

        public Guid Id { get; }
        public IDevice Device => _device;
        internal SimulatedPeripheral Peripheral => _device.Peripheral;

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            if (!Peripheral.HasCharacteristic(Id, id))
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

        public SimulatedCharacteristic(SimulatedService service, Guid id) => (_service, Id) = (service, id);

        public Guid Id { get; }
        public IService Service => _service;
        public byte[] Value { get; private set; } = Array.Empty<byte>();
        internal bool IsUpdating { get; set; }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public Task<(byte[] data, int resultCode)> ReadAsync(CancellationToken cancellationToken = default)
        {
            EnsureConnected();
            Value = _service.Peripheral.Read(_service.Id, Id);
            return Task.FromResult((Value.ToArray(), 0));
        }

        public Task StartUpdatesAsync(CancellationToken cancellationToken = default)
        {
            EnsureConnected();
            IsUpdating = true;
            return Task.CompletedTask;
        }

        public Task StopUpdatesAsync(CancellationToken cancellationToken = default)
        {
            IsUpdating = false;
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
