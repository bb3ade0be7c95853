/*
 * Newtonsoft.Json types for send-an-item responses. A shipments response holds ResponseShipment
 * entries, each with SupplementaryShipmentData that in turn lists SupplementaryPackageData.
 * SendAnItemTransactionsIdentifierModel describes a transaction and carries its shipments and
 * collections. PackageResponseModel extends PackageCommonModel with a post-by date, millimetre
 * dimensions and tracking and indicia strings. Strings and lists default to empty values, so a
 * response that omits a key leaves them empty rather than null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Library.SelveTor.Portable.Models.WebService.SendAnItem
{
    /// <summary>
    /// Model to get the response back for the "Send An Item" API
    /// </summary>
    public class SendAnItemShipmentsResponseModel
    {
        [JsonProperty("shipments")]
        public List<ResponseShipment> Shipments { get; set; } = new List<ResponseShipment>();
    }

    public class ResponseShipment
    {
        [JsonProperty("shipmentReference")]
        public string ShipmentReference { get; set; } = string.Empty;

        [JsonProperty("shipmentIdentifier")]
        public string ShipmentIdentifier { get; set; } = string.Empty;

        [JsonProperty("supplementaryShipmentData")]
        public SupplementaryShipmentData SupplementaryShipmentData { get; set; } = new SupplementaryShipmentData();
    }

    public class SupplementaryShipmentData
    {
        [JsonProperty("shippingServiceDisplayName")]
        public string ShippingServiceDisplayName { get; set; } = string.Empty;

        [JsonProperty("shippingServiceIsEligibleForCollection")]
        public bool ShippingServiceIsEligibleForCollection { get; set; }

        [JsonProperty("shippingServiceIsEligibleForCollectionSafePlace")]
        public bool ShippingServiceIsEligibleForCollectionSafePlace{ get; set; }

        [JsonProperty("supplementaryPackageData")]
        public List<SupplementaryPackageData> SupplementaryPackageData { get; set; } = new List<SupplementaryPackageData>();
    }

    public class SupplementaryPackageData
    {
        [JsonProperty("packageFormatDisplayName")]
        public string PackageFormatDisplayName { get; set; } = string.Empty;
    }
    /// <summary>
    /// Adds no members, so an update response deserializes with exactly the same shipments shape as
    /// its base.
    /// </summary>
    public class SendAnItemShipmentsUpdateResponseModel : SendAnItemShipmentsResponseModel
    {       
    }

    public class SendAnItemTransactionsIdentifierModel
    {
        /// <summary>
        /// A transactionIdentifier that is not a parsable GUID string makes Newtonsoft throw during
        /// deserialization instead of leaving Guid.Empty.
        /// </summary>
        [JsonProperty("transactionIdentifier")]
        public Guid TransactionIdentifier { get; set; }

        [JsonProperty("paymentCode")]
        public string PaymentCode { get; set; } = string.Empty;

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; } = string.Empty;

        [JsonProperty("numberOfItems")]
        public long NumberOfItems { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset given in the JSON timestamp rather than converting it to
        /// local time.
        /// </summary>
        [JsonProperty("transactionCreatedDate")]
        public DateTimeOffset TransactionCreatedDate { get; set; }

        [JsonProperty("shipments")]
        public List<ShipmentResponseModel> Shipments { get; set; } = new List<ShipmentResponseModel>();

        [JsonProperty("collections")]
        public List<CollectionResponseModel> Collections { get; set; } = new List<CollectionResponseModel>();

        [JsonProperty("transactionPaymentEmailAddress")]
        public string TransactionPaymentEmailAddress { get; set; } = string.Empty;
    }

    public class PackageResponseModel : PackageCommonModel
    {
        [JsonProperty("postByDate")]
        public DateTimeOffset PostByDate { get; set; }

        /// <summary>
        /// Width, height and depth are whole millimetres held as 64-bit integers and default to 0
        /// when absent.
        /// </summary>
        [JsonProperty("widthMM")]
        public long WidthMm { get; set; }

        [JsonProperty("heightMM")]
        public long HeightMm { get; set; }

        [JsonProperty("depthMM")]
        public long DepthMm { get; set; }

        [JsonProperty("trackingNumber")]
        public string TrackingNumber { get; set; } = string.Empty;

        [JsonProperty("indicia")]
        public string Indicia { get; set; } = string.Empty;

        [JsonProperty("indiciaId")]
        public string IndiciaId { get; set; } = string.Empty;

        /// <summary>
        /// Kept as its own JSON field alongside TrackingNumber and IndiciaId. Nothing in this model
        /// derives it from those two fields.
        /// </summary>
        [JsonProperty("trackingNumberOrIndiciaId")]
        public string TrackingNumberOrIndiciaId { get; set; } = string.Empty;
    }
}
