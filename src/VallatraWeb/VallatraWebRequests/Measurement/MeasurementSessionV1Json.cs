/*
 * Measurement session payload tagged "measurement-session-v1", holding the date, duration, count,
 * dose, and optional geolocation and metadata.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Measurement;

public class MeasurementSessionV1Json
{
    /// <summary>
    /// The property is getter-only with an initializer, so the tag is fixed, and Newtonsoft still
    /// writes it because it is readable.
    /// </summary>
    [JsonProperty("data_type")]
    public string DataType { get; } = "measurement-session-v1";
    
    [JsonProperty("date")]
    public string Date {get; set;}
    
    [JsonProperty("duration")]
    public int Duration {get; set;}

    [JsonProperty("count")]
    public int Count {get; set;}
    
    [JsonProperty("dose")]
    public float Dose {get; set;}
    
    [JsonProperty("geolocation")]
    public Geolocation? Geolocation {get; set;}
    
    [JsonProperty("meta_data")]
    public MetaDataJson? MetaData {get; set;}


    public MeasurementSessionV1Json(DateTime date
        , int duration
        , int count
        , float dose
        , Geolocation? geolocation = default
        , MetaDataJson? metaData = default)
    {
        // The invariant culture keeps the separators fixed; HH gives the 24-hour clock and zzz
        // appends the offset as +hh:mm.
        Date = date.ToString("yyyy-MM-ddTHH:mm:sszzz", System.Globalization.CultureInfo.InvariantCulture);
        Duration = duration;
        Count = count;
        Dose = dose;
        // Omitted optional parts stay null and are written as null, since these properties set no
        // NullValueHandling.
        Geolocation = geolocation;
        MetaData = metaData;
    }
}
