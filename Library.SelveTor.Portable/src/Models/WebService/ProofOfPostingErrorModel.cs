/*
 * Reads an httpCode and errorCode pair from JSON, both kept as strings that stay empty when
 * absent.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ProofOfPostingErrorModel
    {
        [JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; } = string.Empty;
    }
}
