/*
 * Error envelope for collections calls: an HTTP code, a message and a list of errors whose type
 * the caller picks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ConsumerCollectionsErrorResponseModel<TErrorModel>
    {
        [JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;

        /// <summary>
        /// Filled from the "httpdescription" key despite its name.
        /// </summary>
        [JsonProperty(PropertyName = "httpdescription")]
        public string HttpMessage { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "errors")]
        public List<TErrorModel> Errors { get; set; } = new List<TErrorModel>();
    }
}
