/*
 * Identifies the sensing device in every request body through a nested serial number and a numeric
 * state: 1 for measurements, and the default 0 for interventions. The constructor sets compliance
 * date to a fixed value and firmware and MAC to empty strings; only nulls are omitted, so all
 * three are serialized unless later set to null.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests
{
    public class SensorInformationJson
    {
        public SensorInformationJson(SerialNumberJson serialNumber, uint state = 0)
        {
            SerialNumber = serialNumber;
            State = state;
            ComplianceDate = "2024-04-04T12:24:32+00:00";
            FirmwareVersion = "";
            MacAddress = "";
        }

        [JsonProperty("serial_number")]
        public SerialNumberJson SerialNumber { get; set; }

        [JsonProperty("compliance_date", NullValueHandling = NullValueHandling.Ignore)]
        public string? ComplianceDate { get; set; }

        [JsonProperty("firmware_version", NullValueHandling = NullValueHandling.Ignore)]
        public string? FirmwareVersion { get; set; }

        [JsonProperty("mac_address", NullValueHandling = NullValueHandling.Ignore)]
        public string? MacAddress { get; set; }

        [JsonProperty("state")]
        public uint State { get; set; }
    }
}
