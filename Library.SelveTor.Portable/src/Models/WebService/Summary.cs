using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Latest state of a mail piece. Every field defaults to empty, so absent JSON fields read as
    /// "" instead of null. LastEventDateTime stays text and is formatted by the caller.
    /// </summary>
    public class Summary
    {
        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "productName")]
        public string ProductName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "originCountryCode")]
        public string OriginCountryCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "destinationCountryCode")]
        public string DestinationCountryCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "lastEventCode")]
        public string LastEventCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "lastEventName")]
        public string LastEventName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "lastEventDateTime")]
        public string LastEventDateTime { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "statusDescription")]
        public string StatusDescription { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "statusCategory")]
        public string StatusCategory { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "summaryLine")]
        public string SummaryLine { get; set; } = string.Empty;
    }
}
