using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class MailPieces
    {
        [JsonProperty(PropertyName = "mailPieceId")]
        public string MailPieceId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "carrierShortName")]
        public string CarrierShortName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "carrierFullName")]
        public string CarrierFullName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "summary")]
        public Summary Summary { get; set; } = new Summary();

        /// <summary>
        /// Unlike the other nested objects, Position has no default and stays null when the
        /// response omits it. Check it before use.
        /// </summary>
        [JsonProperty(PropertyName = "position")]
        public Position Position { get; set; }

        [JsonProperty(PropertyName = "estimatedDelivery")]
        public EstimatedDelivery EstimatedDelivery { get; set; } = new EstimatedDelivery();

        [JsonProperty(PropertyName = "signature")]
        public Signature Signature { get; set; } = new Signature();

        [JsonProperty(PropertyName = "events")]
        public List<Events> Events { get; set; } = new List<Events>();

        [JsonProperty(PropertyName = "links")]
        public Links Links { get; set; } = new Links();

        [JsonProperty(PropertyName = "statusCategory")]
        public string StatusCategory { get; set; }

        [JsonProperty(PropertyName = "lastEventCode")]
        public string LastEventCode { get; set; }

        [JsonProperty(PropertyName = "lastEventDateTime")]
        public DateTime? LastEventDateTime { get; set; }

        [JsonProperty(PropertyName = "postieAliasName")]
        public string PostieAliasName { get; set; }

        /// <summary>
        /// Why the item could not be tracked; null for a tracked item.
        /// </summary>
        [JsonProperty(PropertyName = "error")]
        public ErrorModel Error { get; set; }

        /// <summary>
        /// Null when the sender gave no details before sending.
        /// </summary>
        [JsonProperty(PropertyName = "preadvice")]
        public Preadvice Preadvice { get; set; }

        /// <summary>
        /// The HTTP status the summary gives for this one item, such as "200" when it was found.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// The kind of document of a passport or other document delivery; empty for other items.
        /// </summary>
        [JsonProperty(PropertyName = "torvevioDocumentType")]
        public string TorvevioDocumentType { get; set; }

        /// <summary>
        /// What the delivery offers beyond its events; null when the response leaves it out.
        /// </summary>
        [JsonProperty(PropertyName = "deliveryInfo")]
        public DeliveryInfo DeliveryInfo { get; set; }

        /// <summary>
        /// The item's carbon emission; null when the response leaves it out.
        /// </summary>
        [JsonProperty(PropertyName = "greenCredentials")]
        public GreenCredentialsModel GreenCredentials { get; set; }

        /// <summary>
        /// These are public fields without JsonProperty. Newtonsoft still reads and writes them
        /// under their own field names.
        /// </summary>
        public bool IsSqlItem = false;
        public int SqlId = -1;
        public string Alias = string.Empty;
        public bool HasBeenVisited = false;
        /// <summary>
        /// Set on a pending item that the tracking summary did not list.
        /// </summary>
        public bool NotInSummaryResponse = false;
    }
}
