/*
 * Models the result of a services-near-you lookup as a list of OfficeLocation entries, together
 * with the Officedetails, Locationdetails and Openingtime pieces mapped from JSON. Strings default
 * to empty and numbers to zero, except the nullable grid values in Locationdetails. Clone gives
 * the caller a separate list to reorder or filter.
 */
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ServicesNearYouModel
    {
        public List<OfficeLocation> OfficeLocations { get; set; } = new List<OfficeLocation>();

        /// <summary>
        /// ToList builds a new list, so adding or removing entries on the clone leaves the original
        /// list unchanged, but the elements themselves are not cloned. If OfficeLocations has been
        /// set to null, ToList throws ArgumentNullException.
        /// </summary>
        public ServicesNearYouModel Clone() => new ServicesNearYouModel
        {
            OfficeLocations = OfficeLocations.ToList(),
        };
    }

    public class Officedetails
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "address1")]
        public string Address1 { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "address2")]
        public string Address2 { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "address3")]
        public string Address3 { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "address4")]
        public string Address4 { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "address5")]
        public string Address5 { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "county")]
        public string County { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "town")]
        public string Town { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "telephoneNumber")]
        public string TelephoneNumber { get; set; } = string.Empty;

        /// <summary>
        /// Mapped as a string rather than a bool, unlike IsPriorityPostbox below, so callers must
        /// compare its text.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isLocal")]
        public string IsLocal { get; set; } = string.Empty;

        /// <summary>
        /// Non-nullable, so a missing isPriorityPostBox key leaves false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isPriorityPostBox")]
        public bool IsPriorityPostbox { get; set; }
    }

    public class Locationdetails
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "latitude")]
        public double Latitude { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "longitude")]
        public double Longitude { get; set; }

        /// <summary>
        /// A float, unlike the double coordinates above, so a distance keeps only about seven
        /// significant digits.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "distance")]
        public float Distance { get; set; }

        /// <summary>
        /// Nullable, so an absent or null xref or yref stays null instead of 0, letting callers
        /// tell a missing value from a real zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "xref")]
        public int? Xref { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "yref")]
        public int? Yref { get; set; }
    }

    public class Openingtime
    {
        /// <summary>
        /// All four times stay as the raw strings from the service and are not parsed into time
        /// types here; each is empty when its key is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "opensAt")]
        public string OpensAt { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "closesAt")]
        public string ClosesAt { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "lunchStartsAt")]
        public string LunchStartsAt { get; set; } = string.Empty;

        [Newtonsoft.Json.JsonProperty(PropertyName = "lunchEndsAt")]
        public string LunchEndsAt { get; set; } = string.Empty;
    }
}
