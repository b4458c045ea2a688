/*
 * Decodes a binary frame into the shared VallatraGmUsb model singleton. On the first frame, while
 * the session has no sensor, it creates and registers a fresh model and then reads the serial
 * number into it. This order is required, because creating the model replaces Instance. Every
 * frame then updates the counts from bytes 6–7 and the temperature from bytes 10–11, both read
 * big-endian.
 */
using VeldeLia.Sensors.VallatraGmUsb;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;

namespace VeldeLia.Sensors.Trames.TramesUsb;

public class TrameVallatraGmUsbUsbDeserializer
{
    public static TrameVallatraGmUsbUsbDeserializer Instance { get; } = new TrameVallatraGmUsbUsbDeserializer();

    public void DeserializeVallatraStickUsbTrame(byte[] tab)
    {
        if (GlobalSession.Instance.Sensor == null)
        {
            DeserializeSensorType();
            DeserializeSerialNumber(tab);

        }
        DeserializeCounts(tab);
        DeserializeTemperature(tab);

    }

    private async void DeserializeSerialNumber(byte[] tab)
    {
        byte[] serialnumber = tab.Skip(2).Take(4).ToArray();

        // BitConverter.ToString gives "12-34-56-78" for bytes 0x12 0x34 0x56 0x78. Its last five
        // characters, "56-78", keep only the last two of the four serial bytes.
        VallatraGmUsbModel.Instance.SerialNumber = BitConverter.ToString(serialnumber)[^5..];

        await Task.Delay(1000);
        SensorsPageViewModelDesktop.Instance.ConnectToSensorVisualy();
    }

    private void DeserializeSensorType()
    {

        VallatraGmUsbModel.Instance = new VallatraGmUsbModel();
        GlobalSession.Instance.Sensor = VallatraGmUsbModel.Instance;
    }

    private void DeserializeCounts(byte[] tab)
    {

        // Reversing the two bytes before BitConverter reads the value as big-endian on a
        // little-endian host: 0x01 0x2C gives 300.
        ushort counts = BitConverter.ToUInt16(tab.Skip(6).Take(2).Reverse().ToArray(), 0);

        VallatraGmUsbModel.Instance.CountRate = Convert.ToDouble(counts);
        VallatraGmUsbModel.Instance.DoseRate = 0;

    }

    private void DeserializeTemperature(byte[] tab)
    {
        // The value is in tenths of a degree: 0x00 0xEB is 235, which gives 23.5.
        double temperature = Convert.ToDouble(BitConverter.ToUInt16(tab.Skip(10).Take(2).Reverse().ToArray())) / 10;

        VallatraGmUsbModel.Instance.Temperature = Math.Round(temperature, 2);
    }
}
