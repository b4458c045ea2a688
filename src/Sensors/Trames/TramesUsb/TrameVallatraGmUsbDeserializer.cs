/*
 * Turns one text frame, already split into fields, into readings on the shared VallatraGm model
 * singleton. On the first frame, while the session has no sensor, it builds the model from a
 * serial number in field 1 and registers it as the session sensor. After that, every frame
 * refreshes battery, counts, time, rates and temperature from fields 5, 3, 6 and 4.
 * DeserializeSerialNumber is async void, but it assigns the model before its first await, so the
 * later steps already see the new instance.
 */
using VeldeLia.Sensors.VallatraGm;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using System.Globalization;

namespace VeldeLia.Sensors.Trames.TramesUsb;

public class TrameVallatraGmUsbDeserializer
{
    public static TrameVallatraGmUsbDeserializer Instance { get; } = new TrameVallatraGmUsbDeserializer();

    public void DeserializeVallatraGmTrame(string[] tab)
    {
        if (GlobalSession.Instance.Sensor == null)
        {
            DeserializeSerialNumber(tab);

        }

        DeserializeBatteryLevel(tab);
        DeserializeCountsAndDoseRate(tab);
        DeserializeTemperature(tab);
    }

    private async void DeserializeSerialNumber(string[] tab)
    {

        string serialNumberFull = tab[1].Split('-')[0];
        // Keeps the last four characters before the first dash and puts a dash in the middle:
        // "ABC123456-xyz" becomes "3456", then "34-56". The part before the dash must be at least
        // four characters long, or the range throws.
        var serialNumber = serialNumberFull[^4..];
        serialNumber = serialNumber.Substring(0, 2) + "-" + serialNumber[^2..];

        VallatraGmModel.Instance = new VallatraGmModel(serialNumber, "usbport.png");
        GlobalSession.Instance.Sensor = VallatraGmModel.Instance;

        // The caller does not await this method, so the visual connect happens about one second
        // after the caller has already moved on to decoding the other fields.
        await Task.Delay(1000);
        SensorsPageViewModelDesktop.Instance.ConnectToSensorVisualy();
    }

    private void DeserializeCountsAndDoseRate(string[] tab)
    {
        double counts = Math.Round(Convert.ToDouble(tab[3], CultureInfo.InvariantCulture) / 1, 2);
        double time = Math.Round(Convert.ToDouble(tab[6], CultureInfo.InvariantCulture) / 1, 2);

        // Field 6 is in milliseconds. For counts 50 and time 2000, CountRate is 25, Time is 2, and
        // DoseRate gets the raw 50. A time of 0 gives an infinite or NaN rate, because this is
        // floating-point division.
        VallatraGmModel.Instance.CountRate = counts / (time / 1000);
        VallatraGmModel.Instance.Count = counts;
        VallatraGmModel.Instance.Time = time / 1000;
        VallatraGmModel.Instance.DoseRate = counts;
    }

    private void DeserializeBatteryLevel(string[] tab)
    {
        // The battery field is parsed with the current culture, unlike the fields parsed with
        // InvariantCulture.
        VallatraGmModel.Instance.BatteryLevel = (ushort)Convert.ToInt32(tab[5]);
    }

    private void DeserializeTemperature(string[] tab)
    {
        // The temperature comes in tenths of a degree: "235" becomes 23.5.
        VallatraGmModel.Instance.Temperature = Math.Round(Convert.ToDouble(tab[4], CultureInfo.InvariantCulture) / 10, 2);
    }
}
