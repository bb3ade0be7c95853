/*
 * Carries the chosen option type, its two times and an updated notification email in the same JSON
 * shape as InflightLastOptionDetails, all set through one four-argument constructor.
 */
using System;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RIOptionsPostOptionDetails
    {
        public RIOptionsPostOptionDetails(DateTime RequestedDateTime, DateTime RequestedActionDateTime, string OptionType, string UpdatedNotificationEmail)
        {
            this.RequestedDateTime = RequestedDateTime;
            // SpecifyKind relabels the value as UTC without shifting the clock: 14:00 of kind
            // Local stays 14:00 but becomes Utc, so Newtonsoft writes it with a Z suffix.
            // RequestedDateTime keeps whatever kind it was passed with.
            this.RequestedActionDateTime = DateTime.SpecifyKind(RequestedActionDateTime, DateTimeKind.Utc);
            this.OptionType = OptionType;
            this.UpdatedNotificationEmail = UpdatedNotificationEmail;
        }

        [JsonProperty(PropertyName = "requestedDateTime")]
        public DateTime RequestedDateTime { get; set; }

        [JsonProperty(PropertyName = "requestedActionDateTime")]
        public DateTime RequestedActionDateTime { get; set; }

        [JsonProperty(PropertyName = "optionType")]
        public string OptionType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "updatedNotificationEmail")]
        public string UpdatedNotificationEmail { get; set; } = string.Empty;
    }
}
