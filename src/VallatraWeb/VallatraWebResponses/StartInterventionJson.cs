/*
 * Success body of the start-intervention call, yielding the shift identifier.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebResponses;

public class StartInterventionJson
{
    [JsonProperty("shift_id")]
    public uint ShiftId { get; set; }
}
