/*
 * Shift-start payload: a fixed "shift-start-v1" type tag and the start date string, stored exactly
 * as passed with no format check.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Interventions
{
    public class DataStartInterventionJson
    {
        [JsonProperty("data_type")]
        public string DataType {get; set;}

        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        public DataStartInterventionJson(string startDate)
        {
            DataType = "shift-start-v1";
            StartDate = startDate;
        }
    }
}
