/*
 * Holds an address in the same twelve-key JSON shape that InflightAddress reads, country included,
 * filled in one call through its constructor. That constructor is the only one and takes every
 * part, so the class has no parameterless constructor, and each instance is built with all twelve
 * values given.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RIOptionsPostAddress
    {
        /// <summary>
        /// The parameters share the property names, which is why each assignment needs this. to
        /// reach the property rather than the parameter.
        /// </summary>
        public RIOptionsPostAddress(string BuildingName, string BuildingNumber, string AddressLine1, string AddressLine2, string AddressLine3, string AddressLine4, string AddressLine5, string StateOrProvince, string PostTown, string County, string Postcode, string Country)
        {
            // Property initializers run before this body, so the empty-string defaults are
            // replaced by whatever is passed, null included; a caller who wants empty text must
            // pass an empty string, not null.
            this.BuildingName = BuildingName;
            this.BuildingNumber = BuildingNumber;
            this.AddressLine1 = AddressLine1;
            this.AddressLine2 = AddressLine2;
            this.AddressLine3 = AddressLine3;
            this.AddressLine4 = AddressLine4;
            this.AddressLine5 = AddressLine5;
            this.StateOrProvince = StateOrProvince;
            this.PostTown = PostTown;
            this.County = County;
            this.Postcode = Postcode;
            // Country is carried here even though InflightAddress.GetAddressFormatted leaves it
            // out of its display text.
            this.Country = Country;
        }

        [JsonProperty(PropertyName = "buildingName")]
        public string BuildingName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "buildingNumber")]
        public string BuildingNumber { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine1")]
        public string AddressLine1 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine2")]
        public string AddressLine2 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine3")]
        public string AddressLine3 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine4")]
        public string AddressLine4 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine5")]
        public string AddressLine5 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "stateOrProvince")]
        public string StateOrProvince { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postTown")]
        public string PostTown { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "county")]
        public string County { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "country")]
        public string Country { get; set; } = string.Empty;
    }
}
