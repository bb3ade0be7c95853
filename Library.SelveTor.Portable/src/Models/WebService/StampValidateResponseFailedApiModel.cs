using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Error body of the stamp validation call. RequestDateTime is the server's time of the
    /// request as text; RequestDateTimeParsed is null when it is missing or unreadable.
    /// </summary>
    public class StampValidateResponseFailedApiModel
    {
        [JsonProperty(PropertyName = "requestDateTime")]
        public string RequestDateTime { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "errors")]
        public List<Error> Errors { get; set; } = new List<Error>();

        [JsonIgnore]
        public DateTime? RequestDateTimeParsed =>
            DateTime.TryParse(RequestDateTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var requestDateTime)
                ? requestDateTime
                : (DateTime?)null;
    }
}
