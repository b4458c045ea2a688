/*
 * Latitude and longitude as single-precision floats, serialized under lowercase keys.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Measurement;

public class Geolocation
{
    [JsonProperty("latitude")]
    public float Latitude {get; set;}
    
    [JsonProperty("longitude")]
    public float Longitude {get; set;}
}
