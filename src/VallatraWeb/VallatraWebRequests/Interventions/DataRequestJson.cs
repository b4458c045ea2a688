/*
 * Envelope that pairs sensor information with a shift-start payload under "sensor_information" and
 * "data", the same shape as the during and end requests.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Interventions
{
    public class DataRequestJson
    {
        [JsonProperty("sensor_information")]
        public SensorInformationJson SensorInformation { get; set; }

        [JsonProperty("data")]
        public DataStartInterventionJson Data { get; set; }
        public DataRequestJson(SensorInformationJson sensorInformation, DataStartInterventionJson data)
        {
            SensorInformation = sensorInformation;
            Data = data;
        }
    }
}
