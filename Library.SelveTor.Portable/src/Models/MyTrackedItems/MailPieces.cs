using System;
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyTrackedItems
{
    /// <summary>
    /// One pending item of the signed-in user, as the pending items API gives it. Unlike a tracking
    /// result, its dates are dates, not text.
    /// </summary>
    public class MailPieces
    {
        [JsonPropertyName("mailPieceId")]
        public string MailPieceId { get; set; }

        [JsonPropertyName("alias")]
        public string Alias { get; set; }

        [JsonPropertyName("statusCategory")]
        public string StatusCategory { get; set; }

        [JsonPropertyName("estimatedDelivery")]
        public EstimatedDelivery EstimatedDelivery { get; set; }

        [JsonPropertyName("lastEventCode")]
        public string LastEventCode { get; set; }

        [JsonPropertyName("lastEventDateTime")]
        public DateTime? LastEventDateTime { get; set; }

        [JsonPropertyName("carrierShortName")]
        public string CarrierShortName { get; set; }

        [JsonPropertyName("postieAliasName")]
        public string PostieAliasName { get; set; }
    }
}
