using System.Globalization;
using VeldeLia.Sensors.VallatraStick;

namespace VeldeLia.Sensors.Trames.TramesUsb;

public class TrameVallatraStickUsbDeserializer
{
    public static TrameVallatraStickUsbDeserializer Instance { get; } = new();

    /// <summary>
    /// Deserialize frame C1 received from sensor and dispatch to specific reader
    /// </summary>
    /// <param name="tab"></param>
    public void DeserializeVallatraStickUsbTrame(string[] tab)
    {
        // The serial number is parsed only while the session has no sensor. The model is built
        // from the first frame, and later frames only update it.
        if(GlobalSession.Instance.Sensor == null)
        {
            // Not awaited, but everything up to Task.Delay runs before this call returns. The
            // readers below therefore already write into the new model.
            DeserializeSerialNumber(tab);
        }
        DeserializeBatteryLevel(tab);
        // Counts come before dose rate because in cosmic OpenRadiation mode the model computes the
        // dose rate from the stored count.
        DeserializeCounts(tab);
        DeserializeDoseRate(tab);
        DeserializeTemperature(tab);
        DeserializeType(tab);
    }

    /// <summary>
    /// Deserialize serial number in frame
    /// </summary>
    /// <param name="tab">array of data</param>
    private async void DeserializeSerialNumber(string[] tab)
    {
        string tmp = tab[6].Split('-')[0];
        string value;

        int len = tmp.Length;
        int ind = len - 4;

        value = tmp.Substring(ind,len-ind);

        // Keeps the last four characters before the first '-' in field 6, so "SN0A1B" gives
        // "0A-1B". Fewer than four characters throw.
        value = value[..2] + "-" + value[^2..];

        VallatraStickModel.Instance = new VallatraStickModel(value, "usbport.png");
        GlobalSession.Instance.Sensor = VallatraStickModel.Instance;
        // Runs after the caller has returned, so the rest of the frame is applied before the
        // visual connect step.
        await Task.Delay(1000);
        await Desktop.ViewModelsDesktop.PagesViewModelsDesktop.SensorsPageViewModelDesktop.Instance.ConnectToSensorVisualy();
    }

    /// <summary>
    /// Deserialize battery value in Frame received
    /// </summary>
    /// <param name="tab">Array of data</param>
    private void DeserializeBatteryLevel(string[] tab)
    {
        // Convert.ToInt32 uses the current culture. The ushort cast keeps only the low 16 bits, so
        // 70000 becomes 4464.
        VallatraStickModel.Instance.BatteryLevel = (ushort)Convert.ToInt32(tab[4]);
    }

    /// <summary>
    /// Deserialize CountRate and Count value in frame received
    /// </summary>
    /// <param name="tab">Array of data</param>
    private void DeserializeCounts(string[] tab)
    {
        // InvariantCulture makes '.' the decimal separator whatever the device locale.
        VallatraStickModel.Instance.CountRate = Math.Round(Convert.ToDouble(tab[1], CultureInfo.InvariantCulture) / 1, 2);
        VallatraStickModel.Instance.Count = Math.Round(Convert.ToDouble(tab[1],CultureInfo.InvariantCulture) / 1, 2);
        VallatraStickModel.Instance.Time = 1.0;
    }

    /// <summary>
    /// Deserialize DoseRate value in frame received
    /// </summary>
    /// <param name="tab">Array of data</param>
    private void DeserializeDoseRate(string[] tab)
    {
        VallatraStickModel.Instance.DoseRate = Math.Round(Convert.ToDouble(tab[2], CultureInfo.InvariantCulture), 2);
    }

    /// <summary>
    /// Deserialize temperature value in frame received
    /// </summary>
    /// <param name="tab">Array of data</param>
    private void DeserializeTemperature(string[] tab)
    {
        VallatraStickModel.Instance.Temperature = Math.Round(Convert.ToDouble(tab[3],CultureInfo.InvariantCulture), 2);
    }

    /// <summary>
    /// Deserialize type value in frame received
    /// </summary>
    /// <param name="tab">Array of data</param>
    private void DeserializeType(string[] tab)
    {
        string tmp = tab[6];
        int len = tmp.Length;
        int ind = len - 5;
        // Type is the last five characters of the whole of field 6, while the serial number uses
        // the part before '-'. Fewer than five characters throw.
        VallatraStickModel.Instance.Type = ushort.Parse(tmp.Substring(ind,len-ind));
    }
}
