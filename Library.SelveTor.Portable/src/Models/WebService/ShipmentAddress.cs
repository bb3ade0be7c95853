using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Postal address of a shipment's sender or recipient. The strings default to empty, so
    /// unset lines serialise as "" rather than null.
    /// </summary>
    public class ShipmentAddress
    {
        /// <summary>
        /// (Optional) Gets or sets the title.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the first name.
        /// </summary>
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the last name.
        /// </summary>
        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the company name.
        /// </summary>
        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName { get; set; } = string.Empty;

        /// <summary>
        /// (Mandatory) Gets or sets the first address line.
        /// </summary>
        [JsonProperty(PropertyName = "addressLine1")]
        public string AddressLine1 { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the second address line.
        /// </summary>
        [JsonProperty(PropertyName = "addressLine2")]
        public string AddressLine2 { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the third address line.
        /// </summary>
        [JsonProperty(PropertyName = "addressLine3")]
        public string AddressLine3 { get; set; } = string.Empty;

        /// <summary>
        /// (Mandatory) Gets or sets the city.
        /// </summary>
        [JsonProperty(PropertyName = "city")]
        public string City { get; set; } = string.Empty;

        /// <summary>
        /// (Mandatory) Gets or sets the postcode.
        /// </summary>
        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;
    }
}
