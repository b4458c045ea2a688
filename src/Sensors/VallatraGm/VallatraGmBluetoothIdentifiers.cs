/*
 * Holds the Bluetooth LE UUIDs of the GM sensor's GATT service and of its count, temperature,
 * voltage and sensor id characteristics, which the GM Bluetooth deserializer passes to Guid.Parse.
 * They are written as 32 hex digits without hyphens, a form Guid.Parse accepts, and the mixed
 * letter case in one of them does not affect parsing.
 */
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.InterventionsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Sensors.Global;
using VeldeLia.Utils;

namespace VeldeLia.Sensors.VallatraGm;

public static class VallatraGmBluetoothIdentifiers
{
    public static readonly string ServiceId = "FFD3A53C653F11EABC550242AC130003";

    public static readonly string CountCharacteristicId = "644825CA653F11EABC550242AC130003";
    public static readonly string TemperatureCharacteristicId = "B3F78624653F11EABC550242AC130003";

    public static readonly string VoltageCharacteristicId = "1726218E76b011EABC550242AC130003";
    public static readonly string SensorIdCharacteristicId = "90B4A556742711EABC550242AC130003";
}
