/*
 * Top-level body posted when sending a measurement: sensor identity under sensor_information and
 * session readings under data.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Measurement;

public class MeasurementRequestJson
{
    [JsonProperty("sensor_information")]
    public SensorInformationJson SensorInformation { get; set; }

    [JsonProperty("data")]
    public MeasurementSessionV1Json MeasurementSessionV1Json { get; set; }
}
