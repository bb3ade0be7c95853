/*
 * An XPath that must find a node from a candidate element for ScrapeStep to keep it.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class Relation
    {
        [JsonProperty("path")]
        public string Path { get; set; }

    }

}
