/*
 * Seeds the database with default rows on first run. When the AppSettings table has no row, it
 * inserts a fresh AppSettings and then one default row each for measure settings, the last
 * connected sensor and the OpenRadiation account. The check looks only at AppSettings, so the
 * other three tables are seeded only together with it. If AppSettings already has a row, nothing
 * is inserted, even when the other tables are empty.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Sensors.VallatraStick;

namespace VeldeLia.Datas;

public static class DatabaseInitializer
{
    public static void InitDatabase() {

        // AppSettings.Select calls DatabaseService.Init before querying, so this check can be the
        // first database call of the app.
        if (AppSettings.Select().Any() == false) {

            var appSetting = new AppSettings();
            // Inserting AppSettings first means the emptiness check above sees a row on the next
            // start.
            appSetting.Insert();

            SetDefaultMeasureSettings();
            SetDefaultFavoriteSensor();
            SetDefaultOpenRadiationAccount();
        }
    }

    private static void SetDefaultMeasureSettings() {

        var defaultMeasureSetting = new MeasureSettings
        {
            Index = 0,
            MeasureType = MeasureType.FINITE_MEASURE,
            MeasureTime = 2,
            Comment = "",

            OpenRadiationMeasureTime = 5,
            OpenRadiationMeasureCounts = 200,
            OpenRadiationMeasureSerieMaxDuration = 24,
            IsOpenRadiationMeasureInTime = false,
            LastLatitude = 0,
            LastLongitude = 0
        };

        defaultMeasureSetting.Insert();
    }

    private static void SetDefaultFavoriteSensor() {
        var lastConnectedSensor = new LastConnectedSensor()
        {
            Index = 0,
            Name = "",
            SerialNumber = "",
            LastConnexion = DateTime.Now
        };

        lastConnectedSensor.Insert();
    }
    private static void SetDefaultOpenRadiationAccount()
    {
        var openRadiationSetting = new OpenRadiationAccount()
        {
            Index = 0,
            Username = "",
            Password = "",
            IsConnected = false,
            IsOpenRadiationMeasurementEnable = false,
        };

        openRadiationSetting.Insert();
    }
}
