using System.Linq;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of the parcel postbox address lookup by barcode.
    /// </summary>
    public class ParcelPostboxAddressModel
    {
        [JsonProperty(PropertyName = "addressLine1")]
        public string AddressLine1 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;

        /// <summary>
        /// The address on one line, its blank parts left out.
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", new[] { AddressLine1, City, Postcode }.Where(x => !string.IsNullOrWhiteSpace(x)));
        }
    }
}
