/*
 * Maps a JSON error object with camel-case keys to four strings: code, description, cause and
 * resolution. Each starts empty, so an absent key leaves an empty string rather than null.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ApiError
    {
        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "errorDescription")]
        public string ErrorDescription { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "errorCause")]
        public string ErrorCause { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "errorResolution")]
        public string ErrorResolution { get; set; } = string.Empty;
    }
}
