using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Recipient of a shipment in the order history. Address starts as an empty ShipmentAddress.
    /// </summary>
    public class MyHistoryRecipient
    {
        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        [JsonProperty(PropertyName = "address")]
        public ShipmentAddress Address { get; set; } = new ShipmentAddress();

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; } = string.Empty;
    }
}
