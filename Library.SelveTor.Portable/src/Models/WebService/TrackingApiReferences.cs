/*
 * Link reference from the tracking API with an href, title and description. Each string defaults
 * to empty when omitted.
 */
namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingApiReferences
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "href")]
        public string Href { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "title")]
        public string Title { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "description")]
        public string Description { get; set; } = string.Empty;
    }
}
