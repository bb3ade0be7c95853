/*
 * Models for nearby post boxes and offices. Each location has office details, coordinates,
 * facilities and per-day opening times with seasonal variants, and these models can be copied into
 * a ServicesNearYouModel.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class OfficeLocation
    {
        [JsonProperty(PropertyName = "boxId")]
        public string BoxId { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "officeDetails")]
        public Officedetails OfficeDetails { get; set; } = new Officedetails();
        [JsonProperty(PropertyName = "businessDays")]
        public List<Businessday> BusinessDays { get; set; } = new List<Businessday>();
        [JsonProperty(PropertyName = "locationDetails")]
        public Locationdetails LocationDetails { get; set; } = new Locationdetails();
        [JsonProperty(PropertyName = "facilities")]
        public List<string> Facilities { get; set; } = new List<string>();
        /// <summary>
        /// Two locations are equal when their type, office name, first address line, postcode,
        /// latitude and longitude match. BoxId, business days and facilities are ignored, so
        /// entries that differ only in those count as duplicates.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is OfficeLocation office &&
                   Type == office.Type &&
                   OfficeDetails.Name == office.OfficeDetails.Name &&
                   OfficeDetails.Address1 == office.OfficeDetails.Address1 &&
                   OfficeDetails.Postcode == office.OfficeDetails.Postcode && 
                   LocationDetails.Latitude == office.LocationDetails.Latitude &&
                   LocationDetails.Longitude == office.LocationDetails.Longitude;
        }
    }

    /// <summary>
    /// Each day keeps regular and seasonal opening times in separate lists, both empty by default.
    /// </summary>
    public class Businessday
    {
        [JsonProperty(PropertyName = "businessDay")]
        public string BusinessDay { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "openingTimes")]
        public List<Openingtime> OpeningTimes { get; set; } = new List<Openingtime>();
        [JsonProperty(PropertyName = "seasonalOpeningTimes")]
        public List<Openingtime> SeasonalOpeningTimes { get; set; } = new List<Openingtime>();
    }

    public class ServicesNearYouPostBoxModel
    {
        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft maps it by its C# name.
        /// </summary>
        public List<OfficeLocation> OfficeLocations { get; set; } = new List<OfficeLocation>();

        /// <summary>
        /// Builds a ServicesNearYouModel, not a copy of this type. ToList gives a new list, so
        /// adding or removing entries leaves this model's list untouched, but it holds the same
        /// OfficeLocation objects, so edits to a location show in both.
        /// </summary>
        public ServicesNearYouModel Clone()
        {
            return new ServicesNearYouModel
            {
                OfficeLocations = OfficeLocations.ToList()
            };
        }
    }
}
