/*
 * A named page configuration. GetPage loads the first step's Url, and ScrapePage runs the steps in
 * array order.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class ScraperPage
    {
        [JsonProperty("pagename")]
        public string PageName { get; set; }

        [JsonProperty("steps")]
        public ScraperStep[] Steps { get; set; }
    }
}
