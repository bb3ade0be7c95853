/*
 * Carries one postal address as the JSON object the web service uses, with each property mapped to
 * its camelCase key through Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class AddressCommonModel
    {
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Newtonsoft.Json calls this before writing CompanyName and drops the companyName key when
        /// it equals AddressLine1 by ordinal comparison. For example, both "Unit 4" omits it, and
        /// both null omits it too.
        /// </summary>
        public bool ShouldSerializeCompanyName() => !string.Equals(AddressLine1, CompanyName);

        [JsonProperty(PropertyName = "addressLine1")]
        public string AddressLine1 { get; set; }

        [JsonProperty(PropertyName = "addressLine2")]
        public string AddressLine2 { get; set; }

        [JsonProperty(PropertyName = "addressLine3")]
        public string AddressLine3 { get; set; }

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; }

        [JsonProperty(PropertyName = "county")]
        public string County { get; set; }

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; }

        [JsonProperty(PropertyName = "dps")]
        public string Dps { get; set; }

        [JsonProperty(PropertyName = "countryCode")]
        public string CountryCode { get; set; }
    }
}
