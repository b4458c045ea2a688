/*
 * Newtonsoft.Json payload that closes a shift, tagged "shift-end-v1" and carrying the shift id, an
 * end date string, a dose and an optional comment.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Interventions
{
    public class DataEndInterventionJson
    {
        [JsonProperty("data_type")]
        public string DataType {get; set;}

        [JsonProperty("shift_id")]
        public uint ShiftId { get; set; }

        [JsonProperty("end_date")]
        public string EndDate { get; set; }

        [JsonProperty("dose")]
        public double Dose { get; set; }

        [JsonProperty("comment")]
        public string? Comment { get; set; }

        /// <summary>
        /// Comment defaults to null and has no NullValueHandling setting, so it is then written as
        /// "comment": null.
        /// </summary>
        public DataEndInterventionJson(double dose, uint shiftId, string endDate, string? comment = null)
        {
            DataType = "shift-end-v1";
            Dose = dose;
            ShiftId = shiftId;
            EndDate = endDate;
            Comment = comment;
        }
    }
}
