using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Day is a "yyyy-MM-dd" date, From and To are "HH:mm" times. Status tells whether the day
    /// has adjusted hours or is closed.
    /// </summary>
    public class CustomerExperienceCenterAdjustedOpeningTime
    {
        [JsonProperty(PropertyName = "day")]
        public string Day { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "from")]
        public string From { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; } = string.Empty;
    }
}
