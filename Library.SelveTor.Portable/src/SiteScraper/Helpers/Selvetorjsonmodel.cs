/*
 * Maps a JSON document holding a locations array onto typed classes and converts it both ways.
 * FromJson deserializes and the ToJson extension serializes, both using Converter.Settings. Each
 * location carries address lines, opening hours with lunch hours, a geolocation and facility
 * indicators. Distance, coordinates and indicators are typed as strings, while opening, closing
 * and lunch times become DateTimeOffset values.
 */
namespace Library.SelveTor.Portable.SiteScraper.Helpers
{
    using Newtonsoft.Json;
    using System;

    

    public partial class SelveTorJsonModel
    {
        [JsonProperty("locations")]
        public Location[] Locations { get; set; }
    }

    public partial class Location
    {
        [JsonProperty("organisationName")]
        public string OrganisationName { get; set; }

        [JsonProperty("locationName")]
        public string LocationName { get; set; }

        [JsonProperty("addressLine1")]
        public string AddressLine1 { get; set; }

        [JsonProperty("addressLine2")]
        public string AddressLine2 { get; set; }

        [JsonProperty("addressLine3")]
        public string AddressLine3 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("postcode")]
        public string Postcode { get; set; }

        [JsonProperty("openingHours")]
        public OpeningHour[] OpeningHours { get; set; }

        [JsonProperty("geoLocation")]
        public GeoLocation GeoLocation { get; set; }

        [JsonProperty("distance")]
        public string Distance { get; set; }

        [JsonProperty("locationType")]
        public string LocationType { get; set; }

        [JsonProperty("facilities")]
        public Facilities Facilities { get; set; }
    }

    public partial class Facilities
    {
        [JsonProperty("customerParkingIndicator")]
        public string CustomerParkingIndicator { get; set; }

        [JsonProperty("disabilityIndicator")]
        public string DisabilityIndicator { get; set; }
    }

    public partial class GeoLocation
    {
        [JsonProperty("latitude")]
        public string Latitude { get; set; }

        [JsonProperty("longitude")]
        public string Longitude { get; set; }
    }

    public partial class OpeningHour
    {
        [JsonProperty("dayOfWeek")]
        public string DayOfWeek { get; set; }

        /// <summary>
        /// Read through IsoDateTimeConverter; a time with no offset is taken as UTC because of
        /// AssumeUniversal.
        /// </summary>
        [JsonProperty("openingTime")]
        public DateTimeOffset OpeningTime { get; set; }

        [JsonProperty("closingTime")]
        public DateTimeOffset ClosingTime { get; set; }

        [JsonProperty("lunchHours")]
        public LunchHours LunchHours { get; set; }
    }

    public partial class LunchHours
    {
        [JsonProperty("lunchClosing")]
        public DateTimeOffset LunchClosing { get; set; }

        [JsonProperty("lunchOpening")]
        public DateTimeOffset LunchOpening { get; set; }
    }

    public partial class SelveTorJsonModel
    {
        /// <summary>
        /// The JSON literal null yields null, and malformed JSON throws JsonReaderException.
        /// </summary>
        public static SelveTorJsonModel FromJson(string json) => JsonConvert.DeserializeObject<SelveTorJsonModel>(json, Converter.Settings);
    }

    /// <summary>
    /// A static class, so ToJson can be called as an extension on a model instance.
    /// </summary>
    public static class Serialize
    {
        public static string ToJson(this SelveTorJsonModel self) => JsonConvert.SerializeObject(self, Converter.Settings);
    }

    internal class Converter
    {
        /// <summary>
        /// MetadataPropertyHandling.Ignore treats $id, $ref and $type as ordinary properties rather
        /// than serializer metadata. DateParseHandling.None keeps date-like strings as strings
        /// while reading, so only the ISO converter turns them into DateTimeOffset values.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
            },
        };
    }
}
