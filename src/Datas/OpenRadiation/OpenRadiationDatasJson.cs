/*
 * Builds the JSON body for one OpenRadiation report, with Newtonsoft attributes giving each field
 * its wire name. The first constructor fills fixed reading values and the current time around the
 * caller's credentials. The second copies one sub-measure's readings, takes comment, tags, sensor
 * identity and environment from its series measure, and adds app and device details from MAUI.
 */
using VeldeLia.Datas.Measures;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using System;


namespace VeldeLia.Datas.OpenRadiation;

public class OpenRadiationDatasJson
{
    /// <summary>
    /// Only the credentials and report context come from the caller; Altitude, EndTime and the
    /// other fields keep their type defaults.
    /// </summary>
    public OpenRadiationDatasJson(string username, string userPassword, string apiEnvironment)
    {
        Latitude = 0.0;
        Longitude = 0.0;
        Value = 0.065;
        ReportUuid = "110e8422-e29b-11d4-a716-446655440001";
        StartTime = DateTime.Now;
        ReportContext = apiEnvironment;

        Username = username;
        UserPassword = userPassword;
    }

    public OpenRadiationDatasJson(string username, string userPassword, string apiEnvironment, OpenRadiationSerialMeasure measure, OpenRadiationMeasure subMeasure)
    {
        Username = username;
        UserPassword = userPassword;
        Latitude = subMeasure.Latitude;
        Longitude = subMeasure.Longitude;
        // The casts to int truncate, so an altitude of 12.9 is sent as 12; count and temperature
        // are truncated the same way.
        Altitude = (int)subMeasure.Altitude;
        Value = subMeasure.AverageDoseRate;
        NumberOfCount = (int)subMeasure.NumberOfCount;
        ReportUuid = subMeasure.Uuid;
        StartTime = subMeasure.StartDate;
        // EndTime is start plus Duration seconds, so a 10:00:00 start with Duration 120 gives
        // 10:02:00.
        EndTime = subMeasure.StartDate.AddSeconds(subMeasure.Duration);
        Temperature = (int)subMeasure.AverageTemperature;

        // The comment is sent only when both username and password are non-empty; otherwise
        // description stays null.
        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(userPassword))
        {
            Comment = measure.Comment;
        }

        if (string.IsNullOrEmpty(measure.ListOfTags) == false)
        {
            // Splitting on semicolons turns "a;b" into ["a","b"]; a doubled separator yields an
            // empty tag, because Split keeps empty entries.
            Tags = (from x in measure.ListOfTags!.Split(';') select x).ToArray();
        }

        // A first word of VallatraStick means "VallatraStick 1234" gives version VallatraStick and
        // id 1234. Any other name needs at least three words: the first two are joined without a
        // space as the version, and the third is the id. Fewer words throw
        // IndexOutOfRangeException.
        string[] deviceNameArray = measure.SensorName!.Split(' ');

        if (deviceNameArray[0] is "VallatraStick")
        {
            this.SensorVersion = deviceNameArray[0];
            this.SensorId = deviceNameArray[1];
        }
        else
        {
            this.SensorVersion = deviceNameArray[0] + deviceNameArray[1];
            this.SensorId = deviceNameArray[2];
        }

        SensorType = "geiger";
        SensorTubeType = "J305γβ";

        // Plane measures send the flight number and storm flag, while rain and height keep false
        // and 0; other measures do the reverse.
        if (measure.IsCosmicOnAirMeasure) //if measure is made in plane
        {
            MeasureEnvironment = "plane";
            FlightNumber = measure.FlightNumber;
            StormDuringFlight = measure.ThunderstormDuringFlight;
        }
        else
        {
            MeasureEnvironment = measure.MeasureEnvironment;
            RainDuringMeasurement = measure.IsRainingDuringMeasurement;
            MeasurementHeight = measure.MeasurementHeight;
        }

        // The organisation string carries the running app version, so each report records which
        // build sent it.
        Organisation = "VeldeLia " + AppInfo.Current.VersionString;
        ManualReporting = false;
        ReportContext = apiEnvironment;

        SmartphoneModel = DeviceInfo.Current.Manufacturer + " " + DeviceInfo.Current.Model;
        SmartphoneOs = DeviceInfo.Current.Platform.ToString();
        SmartphoneOsVersion = DeviceInfo.Current.Version.ToString();
    }

    #region -----DATA------------------------------------

    [JsonProperty("userId")]
    public string Username { get; set; }

    [JsonProperty("userPwd")]
    public string UserPassword { get; set; }

    [JsonProperty("value")]
    public double Value { get; set; }

    [JsonProperty("hitsNumber")]
    public int NumberOfCount { get; set; }

    [JsonProperty("reportUuid")]
    public string ReportUuid { get; set; }

    [JsonProperty("startTime")]
    public DateTime StartTime { get; set; }

    [JsonProperty("endTime")]
    public DateTime EndTime { get; set; }

    [JsonProperty("temperature")]
    public int Temperature { get; set; }

    [JsonProperty("latitude")]

    public double Latitude { get; set; }

    [JsonProperty("longitude")]
    public double Longitude { get; set; }

    [JsonProperty("altitude")]
    public int Altitude { get; set; }

    [JsonProperty("measurementEnvironment")]
    public string MeasureEnvironment { get; set; }

    [JsonProperty("flightNumber")]
    public string FlightNumber { get; set; }

    [JsonProperty("storm")]
    public bool StormDuringFlight { get; set; }

    [JsonProperty("rain")]
    public bool RainDuringMeasurement { get; set; }

    [JsonProperty("measurementHeight")]
    public int MeasurementHeight { get; set; }

    [JsonProperty("description")]
    public string Comment { get; set; }

    [JsonProperty("tags")]
    public string[] Tags { get; set; }

    [JsonProperty("apparatusId")]
    public string SensorId { get; set; }

    [JsonProperty("apparatusVersion")]
    public string SensorVersion { get; set; }

    [JsonProperty("apparatusSensorType")]
    public string SensorType { get; set; }

    [JsonProperty("apparatusTubeType")]
    public string SensorTubeType { get; set; }

    [JsonProperty("reportContext")]
    public string ReportContext { get; set; }

    [JsonProperty("organisationReporting")]
    public string Organisation { get; set; }

    [JsonProperty("manualReporting")]
    public bool ManualReporting { get; set; }

    [JsonProperty("deviceVersion")]
    public string SmartphoneOsVersion { get; set; }

    [JsonProperty("deviceModel")]
    public string SmartphoneModel { get; set; }

    [JsonProperty("devicePlatform")]
    public string SmartphoneOs { get; set; }

    #endregion
}
