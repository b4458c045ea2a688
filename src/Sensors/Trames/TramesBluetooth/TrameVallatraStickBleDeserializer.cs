/*
 * Reads a stick-type sensor over Bluetooth LE. It looks up the GATT service and then, in a fixed
 * sequence, reads the identifier, calibration date and sensor type once and subscribes to battery,
 * count, dose-rate and temperature notifications. The identifier read replaces the shared static
 * model and the session sensor. The date and type reads after it, and every later handler,
 * therefore write into the new instance. Handlers run on each update and store decoded values in
 * the model, whose setters pass them on to views and measure services.
 */
using Plugin.BLE.Abstractions.Contracts;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Sensors.Global;
using VeldeLia.Sensors.VallatraStick;
using VeldeLia.Utils.Converters;

namespace VeldeLia.Sensors.Trames.TramesBluetooth;

public class TrameVallatraStickBleDeserializer
{
    public static TrameVallatraStickBleDeserializer Instance { get; } = new();


    internal async Task DeserializeTrameVallatraStickBle(IDevice riumstick)
    {
        IService service = await InitializeService(riumstick);
        await InitializeCharacteristics(service);
    }

    public async Task<IService> InitializeService(IDevice riumstick)
    {
        IService service = await riumstick.GetServiceAsync(Guid.Parse("8E4C45B6-22B0-11EB-ADC1-0242AC120002"));
        return service;
    }

    /// <summary>
    /// Sensor id must stay first: the date and type reads set fields on the current static instance
    /// at once, and anything set before the id step would land on the instance it replaces.
    /// </summary>
    public async Task InitializeCharacteristics(IService service)
    {
        // Sensor Id
        ICharacteristic sensorIdCharacteristic = await service.GetCharacteristicAsync(Guid.Parse("AE2E91F4-22EC-11EB-ADC1-0242AC120002"));
        await InitializeAndDeserializeSensorIdCharacteristic(sensorIdCharacteristic);
        // Calibration Date
        ICharacteristic dateCharacteristic = await service.GetCharacteristicAsync(Guid.Parse("5615BB64-2129-11EC-9621-0242AC130002"));
        await InitializeAndDeserializeDateCharacteristic(dateCharacteristic);
        // Battery Level
        ICharacteristic batteryCharacteristic = await service.GetCharacteristicAsync(Guid.Parse("A97A03AA-22EC-11EB-ADC1-0242AC120002"));
        await InitializeAndDeserializeBatteryCharacteristic(batteryCharacteristic);
        // CountRate & Count
        ICharacteristic countsCharacteristic = await service.GetCharacteristicAsync(Guid.Parse("C08CFEDA-22B0-11EB-ADC1-0242AC120002"));
        await InitializeAndDeserializeCountsCharacteristic(countsCharacteristic);
        // DoseRate
        ICharacteristic doseRateCharacteristic = await service.GetCharacteristicAsync(Guid.Parse("99CF87AE-22EC-11EB-ADC1-0242AC120002"));
        await InitializeAndDeserializeDoseRateCharacteristic(doseRateCharacteristic);
        // Temperature
        ICharacteristic temperatureCharacteristic = await service.GetCharacteristicAsync(Guid.Parse("A4436D9A-22EC-11EB-ADC1-0242AC120002"));
        await InitializeAndDeserializeTemperatureCharacteristic(temperatureCharacteristic);
        // SensorType
        ICharacteristic sensorType = await service.GetCharacteristicAsync(Guid.Parse("EBC329E0-2A2A-11EB-ADC1-0242AC120002"));
        await InitializeAndDeserializeSensorTypeCharacteristic(sensorType);
    }

    public async Task InitializeAndDeserializeSensorIdCharacteristic(ICharacteristic sensoridCharacteristics)
    {
        //Read sensorid
        (byte[], int) info = await sensoridCharacteristics.ReadAsync();
        //Transform bytes array to string
        string sensorid = info.Item1.ConvertBytesArrayToString(2,2);

        VallatraStickModel.Instance = new VallatraStickModel(sensorid, "bluetooth.png");
        GlobalSession.Instance.Sensor = VallatraStickModel.Instance;
        GlobalSession.Instance.Connect();
    }

    public async Task InitializeAndDeserializeDateCharacteristic(ICharacteristic dateCharacteristics)
    {
        //Read calibration date
        (byte[], int) info = await dateCharacteristics.ReadAsync();
        // An empty read stores a dash. Otherwise the first four bytes are read as an Int32 in the
        // machine's byte order and stored as decimal text, so bytes 01 00 00 00 give "1" on a
        // little-endian device. One to three bytes make ToInt32 throw.
        if (info.Item1.Length != 0)
        {
            //Transform bytes array to string
            string calibrationDate = BitConverter.ToInt32(info.Item1).ToString();

            VallatraStickModel.Instance.CalibrationDate = calibrationDate;
        }
        else
        {
            VallatraStickModel.Instance.CalibrationDate = "-";
        }
    }

    public async Task InitializeAndDeserializeBatteryCharacteristic(ICharacteristic batteryCharacteristics)
    {
        await batteryCharacteristics.StartUpdatesAsync();

        //Notify event when battery is updated
        batteryCharacteristics.ValueUpdated += (o, args) =>
        {
            var bytes = args.Characteristic.Value;
            VallatraStickModel.Instance.BatteryLevel = bytes.ConvertBytesArrayToUInt16();
        };
    }

    //Read countrate and dose value
    public async Task InitializeAndDeserializeCountsCharacteristic(ICharacteristic countsCharacteristics)
    {
        await countsCharacteristics.StartUpdatesAsync();

        // Notify event on value update
        countsCharacteristics.ValueUpdated += (o, args) =>
        {            
            var numbers = args.Characteristic.Value;
            // A single 16-bit value fills both the count rate and the count, with time fixed at
            // one second. Count rate is set first; its setter refreshes views and graphs, while
            // the count setter only feeds a started measure.
            double value = numbers.ConvertBytesArrayToUInt16();  

            VallatraStickModel.Instance.CountRate = Math.Round(value, 2);
            VallatraStickModel.Instance.Count = Math.Round(value, 2);
            VallatraStickModel.Instance.Time = 1.0;
        };
    }

    public async Task InitializeAndDeserializeDoseRateCharacteristic(ICharacteristic doserateCharacteristics)
    {
        await doserateCharacteristics.StartUpdatesAsync();

        // Notify event on value update
        doserateCharacteristics.ValueUpdated += (o, args) =>
        {            
            var numbers = args.Characteristic.Value;
            double value = numbers.ConvertBytesArrayToUInt32();
           
            // Because value is a double, the division keeps the fraction: 1234 becomes 1.234, then
            // 1.23 after rounding.
            VallatraStickModel.Instance.DoseRate = Math.Round(value/1000, 2);
        };
    }

    public async Task InitializeAndDeserializeTemperatureCharacteristic(ICharacteristic temperatureCharacteristics)
    {
        await temperatureCharacteristics.StartUpdatesAsync();

        temperatureCharacteristics.ValueUpdated += (o, args) =>
        {
            var numbers = args.Characteristic.Value;
            double value = numbers.ConvertBytesArrayToUInt32();
           
            // The raw value is in tenths: 235 becomes 23.5.
            VallatraStickModel.Instance.Temperature = Math.Round(value/10, 2);
        };
    }

    public async Task InitializeAndDeserializeSensorTypeCharacteristic(ICharacteristic sensortype_characteristics)
    {
        (byte[], int) info = await sensortype_characteristics.ReadAsync();
        //Transform bytes array to string
        string valueArray = info.Item1.ConvertBytesArrayToString(1,3);
        // Hyphens are stripped from the converted text and the first five characters are parsed as
        // the type. Fewer than five characters, non-digits or a number above 65535 make this
        // throw.
        string value = string.Join("",valueArray.Split("-"))[..5];

        // The value is parsed as a ushort and widened into the uint property.
        VallatraStickModel.Instance.Type = ushort.Parse(value);
    }

    public async Task InitializeAndDeserializeFactorCharacteristic(ICharacteristic factor_characteristics)
    {
        var (array, length) = await factor_characteristics.ReadAsync();
    }
}
