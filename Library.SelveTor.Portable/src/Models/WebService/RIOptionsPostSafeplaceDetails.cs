/*
 * Holds a safe place code, text and extra details under the same three JSON keys that
 * InflightSafeplaceDetails reads; each is empty until set.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RIOptionsPostSafeplaceDetails
    {
        [JsonProperty(PropertyName = "locationCode")]
        public string LocationCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "locationText")]
        public string LocationText { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "additionalDetails")]
        public string AdditionalDetails { get; set; } = string.Empty;
    }
}
