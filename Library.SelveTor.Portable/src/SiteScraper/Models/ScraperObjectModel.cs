/*
 * Describes objects to build in a step. Path selects one node, or every matching node when IsList
 * is true, and ObjectBuildSteps fill each object. Name picks the type, and only PostOffice is
 * built.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class ScraperObjectModel
    {
        [JsonProperty("objectname")]
        public string Name { get; set; }

        [JsonProperty("isList")]
        public bool IsList { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("objectBuildSteps")]
        public ObjectBuildStep[] ObjectBuildSteps { get; set; }
    }
}
