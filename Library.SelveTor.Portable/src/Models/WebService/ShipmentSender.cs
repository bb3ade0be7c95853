using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Part of a shipment request body. Address starts as an empty ShipmentAddress, so JSON that
    /// omits "address" leaves that instance in place. An explicit null in the JSON replaces it with
    /// null.
    /// </summary>
    public class ShipmentSender
    {
        /// <summary>
        /// (Mandatory) Gets or sets whether to display address on the label.
        /// </summary>
        [JsonPropertyName("displayAddressOnLabel")]
        public bool DisplayAddressOnLabel { get; set; }

        /// <summary>
        /// (Mandatory) Gets or sets the address.
        /// </summary>
        [JsonPropertyName("address")]
        public ShipmentAddress Address { get; set; } = new ShipmentAddress();
    }
}
