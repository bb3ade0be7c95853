using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// One address of the account, as listed by the addresses request and sent back to update it.
    /// No defaults are set, so a field the reply leaves out stays null.
    /// </summary>
    public class UserAddressModel
    {
        /// <summary>
        /// The address id used in the update URL.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int ID { get; set; }

        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "isPrimary")]
        public bool IsPrimary { get; set; }

        [JsonProperty(PropertyName = "isDefault")]
        public bool IsDefault { get; set; }

        [JsonProperty(PropertyName = "flatName")]
        public string FlatName { get; set; }

        [JsonProperty(PropertyName = "propertyName")]
        public string PropertyName { get; set; }

        [JsonProperty(PropertyName = "propertyNumber")]
        public string PropertyNumber { get; set; }

        /// <summary>
        /// "-" or "_" when the address has no street.
        /// </summary>
        [JsonProperty(PropertyName = "street")]
        public string Street { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [JsonProperty(PropertyName = "county")]
        public string County { get; set; }

        [JsonProperty(PropertyName = "country")]
        public string Country { get; set; }

        [JsonProperty(PropertyName = "postCode")]
        public string PostCode { get; set; }

        /// <summary>
        /// Delivery point suffix; "9Z" means not set.
        /// </summary>
        [JsonProperty(PropertyName = "dps")]
        public string Dps { get; set; }

        [JsonProperty(PropertyName = "dpsFlag")]
        public bool DpsFlag { get; set; }

        /// <summary>
        /// Coordinates as text; "0" when unknown.
        /// </summary>
        [JsonProperty(PropertyName = "latitude")]
        public string Latitude { get; set; }

        [JsonProperty(PropertyName = "longitude")]
        public string Longitude { get; set; }
    }
}
