/*
 * Error body for the services-near-you lookup. It holds the queried post code plus Error code and
 * description pairs, and the list stays empty when errors is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ServicesNearYouErrorModel
    {
        [JsonProperty(PropertyName = "postCode")]
        public string PostCode { get; set; }

        [JsonProperty(PropertyName = "errors")]
        public List<Error> Errors { get; set; } = new List<Error>();
    }

    public class Error
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }
}
