/*
 * Two small JSON models: a pair of postcodes with a Matches flag, and a mail piece id with a
 * status string.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RedeliveryInflightOptionsNeighbourModel
    {
        [JsonProperty(PropertyName = "deliveryPostcode")]
        public string DeliveryPostcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "neighbouringPostcode")]
        public string NeighbouringPostcode { get; set; } = string.Empty;

        /// <summary>
        /// False until it is set or read from JSON.
        /// </summary>
        [JsonProperty(PropertyName = "matches")]
        public bool Matches { get; set; } = false;
    }

    /// <summary>
    /// Its properties have no initializers, so they are null until set.
    /// </summary>
    public class RedeliveryInflightOptionsPostModel
    {
        ///<summary>The mail piece's id</summary>
        [JsonProperty(PropertyName = "mailPieceId")]
        public string MailPieceId { get; set; }

        ///<summary>The status of the mail piece</summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
