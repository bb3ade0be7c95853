/*
 * Maps a customer service point API error to an HTTP code, an HTTP message and further
 * information, each empty rather than null when absent.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class CustomerServicePointApiErrorModel
    {
        [JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "httpMessage")]
        public string HttpMessage { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "moreInformation")]
        public string MoreInformation { get; set; } = string.Empty;
    }
}
