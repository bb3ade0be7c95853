/*
 * Describes one element for ScrapeStep. When ElementIsId is true, IsDateList chooses between
 * reading a select's options by id and reading an input's value by name. ElementType and ValueFrom
 * give the tag and attribute, and Relations filter candidates. When ElementIsId is false, Pattern
 * is matched against the page text.
 */
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class ScraperElementModel
    {
        [JsonProperty("elementname")]
        public string ElementName { get; set; }

        [JsonProperty("savename")]
        public string SaveName { get; set; }

        [JsonProperty("elementisid")]
        public bool ElementIsId { get; set; }

        [JsonProperty("elementisjson")]
        public bool ElementIsJson { get; set; }

        [JsonProperty("isdatelist")]
        public bool IsDateList { get; set; }

        [JsonProperty("pattern")]
        public Regex Pattern { get; set; }

        [JsonProperty("elementtype")]
        public string ElementType { get; set; }

        [JsonProperty("valuefrom")]
        public string ValueFrom { get; set; }
 
        [JsonProperty("relations")]
        public Relation[] Relations { get; set; }
    }
}
