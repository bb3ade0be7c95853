/*
 * One scraping step. A non-blank Url reloads the document first. IsSourceJson with JsonSourceName
 * tells Load to take HTML from a JSON array field, and the two lists say what to read.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class ScraperStep
    {
        [JsonProperty("stepname")]
        public string StepName { get; set; }

        [JsonProperty("issourcejson")]
        public bool IsSourceJson { get; set; }

        [JsonProperty("jsonsourcename")]
        public string JsonSourceName { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
        
        [JsonProperty("inputelements")]
        public ScraperElementModel[] ScraperElements { get; set; }

        [JsonProperty("inputobjects")]
        public ScraperObjectModel[] ScraperObjects { get; set; }
    }
}
