/*
 * Maps one proof-of-postage history entry from JSON: creation time, mail piece id, shipping
 * service, label barcode, and the parcel post box barcode and address. When a field is absent from
 * the JSON, its string stays empty and CreationDateTime stays null.
 */
using System;
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ProofsOfPostageHistoryEntryModel
    {
        [JsonPropertyName("creationDateTime")]
        public DateTime? CreationDateTime { get; set; }
        [JsonPropertyName("mailPieceId")]
        public string MailPieceId { get; set; } = string.Empty;
        [JsonPropertyName("shippingServiceName")]
        public string ShippingServiceName { get; set; } = string.Empty;
        [JsonPropertyName("label2DBarcode")]
        public string Label2DBarcode { get; set; } = string.Empty;
        [JsonPropertyName("parcelPostBoxBarcode")]
        public string ParcelPostBoxBarcode { get; set; } = string.Empty;
        [JsonPropertyName("parcelPostBoxAddress")]
        public string ParcelPostBoxAddress{ get; set; } = string.Empty;
    }
}
