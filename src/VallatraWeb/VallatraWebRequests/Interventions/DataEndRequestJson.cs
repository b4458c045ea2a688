/*
 * Envelope that pairs sensor information with a shift-end payload under "sensor_information" and
 * "data", the same shape as the during-shift request.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Interventions
{
    public class DataEndRequestJson
    {
        [JsonProperty("sensor_information")]
        public SensorInformationJson SensorInformation { get; set; }

        [JsonProperty("data")]
        public DataEndInterventionJson Data { get; set; }

        public DataEndRequestJson(SensorInformationJson sensorInformation, DataEndInterventionJson data)
        {
            SensorInformation = sensorInformation;
            Data = data;
        }
    }
}
