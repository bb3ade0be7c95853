using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Times arrive as text such as "09:00:00"; FormatJsonModel trims them to hours and minutes.
    /// </summary>
    public class LocalCollectOpeningHour
    {
        [JsonProperty(PropertyName = "openingTime")]
        public string OpeningTime { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "closingTime")]
        public string ClosingTime { get; set; } = string.Empty;
    }
}
