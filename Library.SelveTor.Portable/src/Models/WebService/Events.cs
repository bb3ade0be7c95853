using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// One tracking event of a mail piece. EventDateTime stays text and is parsed by the caller.
    /// </summary>
    public class Events
    {
        [JsonProperty(PropertyName = "eventName")]
        public string EventName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "eventDateTime")]
        public string EventDateTime { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "locationName")]
        public string LocationName { get; set; } = string.Empty;

        /// <summary>
        /// Display state, not sent by the service. IsSection marks a day header row, IsOpen an
        /// expanded row.
        /// </summary>
        public bool IsSection { get; set; }
        public bool IsOpen { get; set; }

        /// <summary>
        /// Returns a shallow copy, so the original can stay in a list next to the copy.
        /// </summary>
        public static Events Copy(Events e)
        {
            return (Events)e.MemberwiseClone();
        }
    }
}
