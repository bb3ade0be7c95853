/*
 * Holds one entry of MobileStyleModel.Replaceables as mapped from JSON. It carries an element
 * name, a style override and a CSS value, a relative file path, an element type, and six boolean
 * kind flags, each read from the lowercase key in its attribute.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class StyledElement
    {
        [JsonProperty("elementname")]
        public string ElementName { get; set; }

        [JsonProperty("elementstyleoverride")]
        public string ElementStyleOverride { get; set; }

        [JsonProperty("elementcssvalue")]
        public string ElementCssValue { get; set; }

        [JsonProperty("elementisdiv")]
        public bool IsDiv { get; set; }

        [JsonProperty("elementisclass")]
        public bool IsClass { get; set; }

        [JsonProperty("elementisimg")]
        public bool IsImg { get; set; }

        [JsonProperty("elementiselement")]
        public bool IsElement { get; set; }

        [JsonProperty("elementisscript")]
        public bool IsScript { get; set; }

        [JsonProperty("elementisstyle")]
        public bool IsStyle { get; set; }

        /// <summary>
        /// Filled from the JSON key filepath.
        /// </summary>
        [JsonProperty("filepath")]
        public string RelativePath { get; set; }

        [JsonProperty("elementtype")]
        public string ElementType { get; set; }
    }


}
