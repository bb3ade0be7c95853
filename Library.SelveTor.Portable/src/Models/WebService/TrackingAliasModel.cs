/*
 * Response for tracking alias lookups: a results list of nested ResultAlias entries. Each entry
 * pairs a mail piece id with its alias, user id, message and last-update value.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingAliasModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "results")]
        public List<ResultAlias> Results { get; set; } = new List<ResultAlias>();

        public class ResultAlias
        {
            [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdateDateTime")]
            public long LastUpdateDateTime { get; set; }

            [Newtonsoft.Json.JsonProperty(PropertyName = "mailPieceId")]
            public string MailPieceId { get; set; } = string.Empty;

            [Newtonsoft.Json.JsonProperty(PropertyName = "alias")]
            public string Alias { get; set; } = string.Empty;

            [Newtonsoft.Json.JsonProperty(PropertyName = "userId")]
            public string UserId { get; set; } = string.Empty;

            [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
            public string Message { get; set; } = string.Empty;
        }
    }
}
