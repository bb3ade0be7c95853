using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// General error body of the gateway services. Errors starts empty, so a body without
    /// "errors" can still be checked with Count or Any.
    /// </summary>
    public class ApiErrorModel
    {
        [JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "httpMessage")]
        public string HttpMessage { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "errors")]
        public List<Error> Errors { get; set; } = new List<Error>();
    }
}
