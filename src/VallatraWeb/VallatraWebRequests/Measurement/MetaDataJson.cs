/*
 * Descriptive metadata for a measurement session: a required title plus an optional comment and
 * external info; optional values that are null are left out of the JSON.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests.Measurement;

public class MetaDataJson
{
    /// <summary>
    /// Both fields are dropped when null, so an instance with neither set serializes as {}.
    /// </summary>
    public class ExternalInfoJson
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string? Id{ get; set; }
        
        [JsonProperty("content", NullValueHandling = NullValueHandling.Ignore)]
        public string? Content { get; set; }
    }
    
    [JsonProperty("title")]
    public string Title {get; set;}
    
    [JsonProperty("comment", NullValueHandling = NullValueHandling.Ignore)]
    public string? Comment {get; set;}
    
    [JsonProperty("external_info", NullValueHandling = NullValueHandling.Ignore)]
    public ExternalInfoJson? ExternalInfo {get; set;}
    

    public MetaDataJson(string title, string? comment = null, ExternalInfoJson? externalInfo = null)
    {
        Title = title;
        Comment = comment;
        ExternalInfo = externalInfo;
    }
}
