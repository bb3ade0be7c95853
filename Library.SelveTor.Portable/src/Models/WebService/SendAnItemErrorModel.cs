/*
 * Reads an error body's errorCode and httpCode, both as strings, each empty when its key is
 * missing.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class SendAnItemErrorModel
    {
        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;
    }
}
