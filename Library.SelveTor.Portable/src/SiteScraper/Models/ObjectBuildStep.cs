/*
 * One rule for filling a scraped object. Path is an XPath from the source node. ValueFrom is text
 * or an attribute name. PropertyName names the property that receives the value.
 */
using Library.SelveTor.Portable.SiteScraper.Builder;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public partial class ObjectBuildStep
    {
        [JsonProperty("propertyName")]
        public string PropertyName { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("valueFrom")]
        public string ValueFrom { get; set; }
    }
}
