/*
 * Reads a GM-type sensor over Bluetooth LE. One call on a connected device finds the sensor's GATT
 * service, reads its identifier once, then subscribes to battery, count and temperature
 * notifications. The identifier read runs first and installs a fresh model as the shared static
 * instance and the session sensor. Each notification handler writes decoded values into whatever
 * instance is current when it fires. Every handler decodes by turning the notified bytes into an
 * uppercase hex string without hyphens and slicing fixed character ranges.
 */
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Utils.Converters;

namespace VeldeLia.Sensors.Trames.TramesBluetooth;

public class TrameVallatraGMBleDeserializer
{
    public static TrameVallatraGMBleDeserializer Instance { get; } = new();

    internal async Task DeserializeTrameVallatraGmBle(IDevice riumgm)
    {
        IService service = await InitializeService(riumgm);
        await InitializeCharacteristics(service);
    }

    public async Task<IService> InitializeService(IDevice riumgm)
    {
        IService service = await riumgm.GetServiceAsync(Guid.Parse(VallatraGmBluetoothIdentifiers.ServiceId));
        return service;
    }

    /// <summary>
    /// The sensor id step runs first, so the model that later handlers write into is already the
    /// one for this sensor.
    /// </summary>
    public async Task InitializeCharacteristics(IService service)
    {
        // Sensor Id
        ICharacteristic sensorIdCharacteristic = await service.GetCharacteristicAsync(Guid.Parse(VallatraGmBluetoothIdentifiers.SensorIdCharacteristicId));
        await InitializeAndDeserializeSensorIdCharacteristic(sensorIdCharacteristic);
        // Voltage
        ICharacteristic voltageCharacteristic = await service.GetCharacteristicAsync(Guid.Parse(VallatraGmBluetoothIdentifiers.VoltageCharacteristicId));
        await InitializeAndDeserializeBatteryCharacteristic(voltageCharacteristic);
        // Count
        ICharacteristic countCharacteristic = await service.GetCharacteristicAsync(Guid.Parse(VallatraGmBluetoothIdentifiers.CountCharacteristicId));
        await InitializeAndDeserializeCountsCharacteristic(countCharacteristic);
        // Temperature
        ICharacteristic temperatureCharacteristic = await service.GetCharacteristicAsync(Guid.Parse(VallatraGmBluetoothIdentifiers.TemperatureCharacteristicId));
        await InitializeAndDeserializeTemperatureCharacteristic(temperatureCharacteristic);
    }

    public async Task InitializeAndDeserializeSensorIdCharacteristic(ICharacteristic sensoridCharacteristics)
    {
        //Read sensorid
        (byte[], int) info = await sensoridCharacteristics.ReadAsync();
        //Transform bytes array to string
        string sensorid = info.Item1.ConvertBytesArrayToString(2, 2);

        VallatraGmModel.Instance = new VallatraGmModel(sensorid, "bluetooth.png");
        GlobalSession.Instance.Sensor = VallatraGmModel.Instance;
        GlobalSession.Instance.Connect();
    }

    public async Task InitializeAndDeserializeBatteryCharacteristic(ICharacteristic batteryCharacteristics)
    {
        await batteryCharacteristics.StartUpdatesAsync();
        //Notify event when battery is updated
        batteryCharacteristics.ValueUpdated += (o, args) =>
        {
            // Read value
            var batterie = int.Parse(BitConverter.ToString(args.Characteristic.Value).Replace("-", "")[..3], System.Globalization.NumberStyles.HexNumber);
            // Battery is the first three hex digits of the notified bytes, read as hex: bytes 0F
            // A0 give "0FA0", then "0FA", which is 250. A one-byte value leaves only two digits,
            // and the slice throws.
            VallatraGmModel.Instance.BatteryLevel = (ushort)batterie;
        };
    }

    //Read countrate and dose value
    public async Task InitializeAndDeserializeCountsCharacteristic(ICharacteristic countsCharacteristics)
    {
        await countsCharacteristics.StartUpdatesAsync();
        //Notify event on value update
        countsCharacteristics.ValueUpdated += (o, args) =>
        {
            // Read value
            string hexastring = BitConverter.ToString(args.Characteristic.Value).Replace("-", "");
            // The first byte (two hex digits) is the count, and characters 4 to 7 (the third and
            // fourth bytes) are parsed as a decimal number of milliseconds. Example: bytes 05 00
            // 10 00 give "05001000", count 5, time 1000/1000.0 = 1.0 s and rate 5.0.
            int count = int.Parse(hexastring[..2], System.Globalization.NumberStyles.HexNumber);
            double time = int.Parse(hexastring.Substring(4, 4)) / 1000.0;
            // The division is done in double, so a zero time gives an infinite or NaN rate instead
            // of throwing.
            double rate = count / time;

            VallatraGmModel.Instance.CountRate = Math.Round(rate, 2);
            VallatraGmModel.Instance.Count = count;
            VallatraGmModel.Instance.Time = time;
            // The same rounded rate is stored as both the count rate and the dose rate.
            VallatraGmModel.Instance.DoseRate = Math.Round(rate, 2);
        };
    }

    public async Task InitializeAndDeserializeTemperatureCharacteristic(ICharacteristic temperatureCharacteristics)
    {
        await temperatureCharacteristics.StartUpdatesAsync();
        temperatureCharacteristics.ValueUpdated += (o, args) =>
        {
            // Read value
            var hexa = BitConverter.ToString(args.Characteristic.Value).Replace("-", "")[..3];
            int value = int.Parse(hexa, System.Globalization.NumberStyles.HexNumber);
            // Integer division drops the tenths: bytes 0E 10 give "0E1" = 225, then 22.
            int temperature = value / 10;
            VallatraGmModel.Instance.Temperature = temperature;
        };
    }
}
