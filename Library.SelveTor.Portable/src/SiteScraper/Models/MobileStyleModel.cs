/*
 * Maps a JSON array of entries, each with a page name, URL, user agent, save name, source and a
 * Replaceables list, and converts it both ways with its own Serialize and Converter classes. These
 * share their names with the classes in the Helpers namespace but are separate types, so which one
 * applies depends on the namespaces in scope.
 */
using Newtonsoft.Json;
using System;

namespace Library.SelveTor.Portable.SiteScraper.Models
{
    public partial class MobileStyleModel
    {
        [JsonProperty("pagename")]
        public string PageName { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("agent")]
        public string UserAgent { get; set; }

        [JsonProperty("savename")]
        public string SaveFile { get; set; }
  
        [JsonProperty("src")]
        public string Source { get; set; }

        [JsonProperty("replaceables")]
        public StyledElement[] Replaceables { get; set; }


    }

    public partial class MobileStyleModel
    {
        /// <summary>
        /// The top-level JSON must be an array; an object makes deserialization throw.
        /// </summary>
        public static MobileStyleModel[] FromJson(string json) => JsonConvert.DeserializeObject<MobileStyleModel[]>(json, Converter.Settings);
    }

    public static class Serialize
    {
        public static string ToJson(this MobileStyleModel[] self) => JsonConvert.SerializeObject(self, Converter.Settings);
    }

    internal class Converter
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
            },
        };
    }
}
