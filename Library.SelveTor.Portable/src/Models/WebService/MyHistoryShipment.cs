using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// A shipment in the order history. Packages starts as an empty list; the helpers read its
    /// first entry.
    /// </summary>
    public class MyHistoryShipment
    {
        /// <summary>
        /// Gets or sets the shipping service identifier, for example "TOLP48".
        /// </summary>
        [JsonProperty(PropertyName = "shippingServiceIdentifier")]
        public string ShippingServiceIdentifier { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the packages.
        /// </summary>
        [JsonProperty(PropertyName = "packages")]
        public List<ShipmentPackage> Packages { get; set; } = new List<ShipmentPackage>();
    }
}
