using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// One item of a tracking result by reference number and postcode, as the result list shows
    /// it. Blank status and date mean nothing is known about the item yet.
    /// </summary>
    public class TrackingTorvevioDetailsModel
    {
        [JsonProperty(PropertyName = "trackingId")]
        public string TrackingId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "statusDescription")]
        public string StatusDescription { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "documentType")]
        public string DocumentType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "lastEventDateTime")]
        public string LastEventDateTime { get; set; } = string.Empty;
    }
}
