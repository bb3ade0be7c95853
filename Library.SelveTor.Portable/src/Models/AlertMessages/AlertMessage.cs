/*
 * Holds a service message that Newtonsoft.Json reads from camelCase keys: page and message ids,
 * title, body, start and end times, and a link.
 */
using System;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.AlertMessages
{
    public class AlertMessage
    {
        [JsonProperty(PropertyName = "serviceMessagePageId")]
        public int ServiceMessagePageId { get; set; }

        [JsonProperty(PropertyName = "serviceMessageId")]
        public int ServiceMessageId { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "body")]
        public string Body { get; set; } = string.Empty;

        /// <summary>
        /// StartTime and EndTime are non-nullable, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public DateTime StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public DateTime EndTime { get; set; }

        [JsonProperty(PropertyName = "moreInformationUrl")]
        public string MoreInformationUrl { get; set; }
    }
}
