/*
 * Maps a JSON response with one mailPieces object that holds a single item's id and a details
 * object, which Newtonsoft.Json fills from the lowercase keys in the attributes. Every string
 * starts empty and each nested object is created up front. A response that leaves out a key
 * therefore still gives a non-null object graph to read.
 */
using Newtonsoft.Json;

//This is the get response model from the API - this determines if changing delivery is available
namespace Library.SelveTor.Portable.Models.WebService
{
    public class RedeliveryInflightOptionsAvailabilityModel
    {
        /// <summary>
        /// A single object, not a list, so a JSON array under this key fails to deserialise.
        /// </summary>
        [JsonProperty(PropertyName = "mailPieces")]
        public InflightAvailabilityMailpieces MailPieces { get; set; } = new InflightAvailabilityMailpieces();
    }

    public class InflightAvailabilityMailpieces
    {
        [JsonProperty(PropertyName = "mailPieceId")]
        public string MailPieceId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "details")]
        public InflightAvailabilityDetails Details { get; set; } = new InflightAvailabilityDetails();
    }

    public class InflightAvailabilityDetails
    {
        [JsonProperty(PropertyName = "uniqueItemId")]
        public string UniqueItemId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "oneDBarcode")]
        public string OneDBarcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "productName")]
        public string ProductName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "deliveryChangeProductGroup")]
        public string DeliveryChangeProductGroup { get; set; } = string.Empty;

        /// <summary>
        /// Starts false, so a response without this key reads as delivery change not available.
        /// </summary>
        [JsonProperty(PropertyName = "isDeliveryChangeAvailable")]
        public bool IsDeliveryChangeAvailable { get; set; } = false;
    }
}
