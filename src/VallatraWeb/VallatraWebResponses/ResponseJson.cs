/*
 * Error body read on failed responses; ErrorCode becomes the second item of the service's failure
 * tuples.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebResponses
{
    public class ResponseJson
    {
        [JsonProperty("error_code")]
        public uint ErrorCode { get; set; }

        [JsonProperty("error_message")]
        public string? ErrorMessage { get; set; }
    }
}
