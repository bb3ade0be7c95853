/*
 * Error body from the tracking API: HTTP code and message as strings, plus a list of ApiError
 * entries that stays empty when errors is absent.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingApiErrorModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "httpCode")]
        public string HttpCode { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "httpMessage")]
        public string HttpMessage { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "errors")]
        public List<ApiError> Errors { get; set; } = new List<ApiError>();
    }
}
