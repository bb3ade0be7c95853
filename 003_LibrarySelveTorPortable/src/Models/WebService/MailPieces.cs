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

        /// <summary>
        /// These are public fields without JsonProperty. Newtonsoft still reads and writes them
        /// under their own field names.
        /// </summary>
        public bool IsSqlItem = false;
        public int SqlId = -1;
        public string Alias = string.Empty;
    }
}
