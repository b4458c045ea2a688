/*
 * One entry of the sensor list returned by GetUserSensors, deserialized from snake_case JSON and
 * reusing the request-side serial number type.
 */
using Newtonsoft.Json;
using VeldeLia.VallatraWeb.VallatraWebRequests;

namespace VeldeLia.VallatraWeb.VallatraWebResponses;

public class AvailableSensorsResponseJson
{
    [JsonProperty("name")] public string Name { get; set; }
    [JsonProperty("serial_number")] public SerialNumberJson SerialNumber { get; set; }
    [JsonProperty("company_name")] public string CompanyName { get; set; }
    [JsonProperty("type_name")] public string TypeName { get; set; }
}
