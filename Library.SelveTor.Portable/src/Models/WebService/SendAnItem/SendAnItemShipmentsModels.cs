/*
 * JSON models for creating shipments. A request wraps one shipment, and each shipment carries a
 * list of packages. PackageCommonModel holds the weight and format fields, and the create response
 * adds nothing to the type it extends.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.SendAnItem
{
    /// <summary>
    /// Weight is a long here, while SIPackage uses an int for the same JSON field.
    /// </summary>
    public class PackageCommonModel
    {
        [JsonProperty("weightInGrams")]
        public long WeightInGrams { get; set; }

        [JsonProperty("packageFormatIdentifier")]
        public string PackageFormatIdentifier { get; set; }
    }

    public class SendAnItemShipmentsCreateResponseModel : SendAnItemShipmentsResponseModel
    {
    }
    public class SendAnItemShipmentsRequestModel
    {
        [JsonProperty("shipment")]
        public ShipmentRequestModel Shipment { get; set; }
    }
    /// <summary>
    /// Extends the common shipment fields with the package list, which has no default and stays
    /// null until it is set.
    /// </summary>
    public class ShipmentRequestModel : ShipmentCommonModel
    {
        [JsonProperty("packages")]
        public List<PackageRequestModel> Packages { get; set;}
    }
}
