/*
 * Tracking history response: a list of mail piece entries, each with an alias and a last-accessed
 * timestamp, plus the two token strings returned with it.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingHistoryApiModel
    {
        /// <summary>
        /// A public field without a JsonProperty attribute. Newtonsoft still serializes public
        /// fields by default, under the member name DeletedReferenceNumber.
        /// </summary>
        public string DeletedReferenceNumber = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "mpDetails")]
        public List<TrackingHistoryMpdetail> MpDetails { get; set; } = new List<TrackingHistoryMpdetail>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "jwt")]
        public string Jwt { get; set; } = string.Empty;

        /// <summary>
        /// The token for the summary of the items still in transit.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "jwtActive")]
        public string JwtActive { get; set; } = string.Empty;
    }

    public class TrackingHistoryMpdetail
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastAccessedTimestamp")]
        public long LastAccessedTimestamp { get; set; } = 0;

        [Newtonsoft.Json.JsonProperty(PropertyName = "mailPieceId")]
        public string MailPieceId { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "alias")]
        public string Alias { get; set; } = string.Empty;
    }
}
