/*
 * Envelope that pairs a SensorInformationJson with a during-shift payload in one JSON object,
 * under the keys "sensor_information" and "data".
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Interventions
{
    public class DataDuringRequestJson
    {
        [JsonProperty("sensor_information")]
        public SensorInformationJson SensorInformation { get; set; }

        [JsonProperty("data")]
        public DataDuringInterventionJson Data { get; set; }

        public DataDuringRequestJson(SensorInformationJson sensorInformation, DataDuringInterventionJson data)
        {
            SensorInformation = sensorInformation;
            Data = data;
        }
    }
}
