/*
 * Structured serial number of a sensor: a mode string, family, variant and numeric increment, plus
 * optional formatted text. The constructor rejects a null mode and always sets Increment, so it is
 * serialized. Formatted is never set here and stays null, so it is omitted from the JSON.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests
{
    public class SerialNumberJson
    {
        public SerialNumberJson(string serialNumberMode, uint family, uint variant, ulong increment)
        {
            SerialNumberMode = serialNumberMode ?? throw new ArgumentNullException("serialNumberMode");
            Family = family;
            Variant = variant;
            Increment = increment;
        }

        [JsonProperty("serial_number_mode")]
        public string SerialNumberMode { get; set; }

        [JsonProperty("family")]
        public uint Family { get; set; }

        [JsonProperty("variant")]
        public uint Variant { get; set; }

        [JsonProperty("increment", NullValueHandling = NullValueHandling.Ignore)]
        public ulong? Increment { get; set; }

        [JsonProperty("formatted", NullValueHandling = NullValueHandling.Ignore)]
        public string? Formatted { get; set; }
    }
}
