using System;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// A shipment of a transaction in the purchase history. It is a history shipment, so the
    /// history helpers read its service and packages.
    /// </summary>
    public class Shipment : MyHistoryShipment
    {
        [JsonProperty(PropertyName = "shipmentIdentifier")]
        public string ShipmentIdentifier { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "shippingServiceName")]
        public string ShippingServiceName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postageCreatedOn")]
        public DateTime? PostageCreatedOn { get; set; }

        /// <summary>
        /// "Refunded" once the postage has been refunded.
        /// </summary>
        [JsonProperty(PropertyName = "shipmentStatus")]
        public string ShipmentStatus { get; set; } = string.Empty;

        /// <summary>
        /// True once the label can no longer be used. The name is lowercase, as its users write it.
        /// </summary>
        [JsonProperty(PropertyName = "expired")]
        public bool expired { get; set; }
    }
}
