/*
 * Maps a consent manager error response to an HTTP code, an HTTP message and an error code, all
 * kept as strings and empty when the key is absent.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ConsentManagerErrorModel
    {
        [JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "httpMessage")]
        public string HttpMessage { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; } = string.Empty;
    }
}
