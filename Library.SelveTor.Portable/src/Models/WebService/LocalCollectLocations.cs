/*
 * Describes one collection location as the JSON returns it: organisation and location names, up to
 * three address lines, city, county, postcode, opening hours, coordinates, distance, type and
 * facilities. Newtonsoft.Json fills each property from its lowercase key, and each location nests
 * a LocalCollectGeoLocation and a LocalCollectFacilities. Every string starts empty and every list
 * or nested object is created in advance. An absent key therefore leaves a usable default rather
 * than null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class LocalCollectLocations
    {
        [JsonProperty(PropertyName = "organisationName")]
        public string OrganisationName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "locationName")]
        public string LocationName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine1")]
        public string AddressLine1 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine2")]
        public string AddressLine2 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine3")]
        public string AddressLine3 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "city")]
        public string City { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "county")]
        public string County { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "openingHours")]
        public List<LocalCollectOpeningHour> OpeningHours { get; set; } = new List<LocalCollectOpeningHour>();

        [JsonProperty(PropertyName = "geoLocation")]
        public LocalCollectGeoLocation GeoLocation { get; set; } = new LocalCollectGeoLocation();

        /// <summary>
        /// Kept as text, not a number, so it must be parsed before any arithmetic or sorting by
        /// distance; compared as strings, "10" sorts before "9".
        /// </summary>
        [JsonProperty(PropertyName = "distance")]
        public string Distance { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "locationType")]
        public string LocationType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "facilities")]
        public LocalCollectFacilities Facilities { get; set; } = new LocalCollectFacilities();
    }

    public class LocalCollectGeoLocation
    {
        /// <summary>
        /// Coordinates stay strings here, unlike the double coordinates in
        /// CustomerServicePointLocationDetails, so a caller must parse them before use.
        /// </summary>
        [JsonProperty(PropertyName = "latitude")]
        public string Latitude { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "longitude")]
        public string Longitude { get; set; } = string.Empty;
    }

    public class LocalCollectFacilities
    {
        /// <summary>
        /// Both indicators keep the raw strings the response sends; nothing turns them into
        /// booleans.
        /// </summary>
        [JsonProperty(PropertyName = "customerParkingIndicator")]
        public string CustomerParkingIndicator { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "disabilityIndicator")]
        public string DisabilityIndicator { get; set; } = string.Empty;
    }
}
