/*
 * Holds a list of address results. Each result has a distance, grid and latitude/longitude
 * coordinates, location and postcode text, and error description, cause and resolution text; every
 * string starts empty.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class AddressyModel
    {
        /// <summary>
        /// Starts empty rather than null, so callers can loop over it even when nothing fills it.
        /// </summary>
        public List<AddressyItem> Items { get; set; } = new List<AddressyItem>();
    }

    public class AddressyItem
    {
        public double Distance { get; set; }
        public double Easting { get; set; }
        public double Northing { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Location { get; set; } = string.Empty;
        public string Postcode { get; set; } = string.Empty;
        public string OsGrid { get; set; } = string.Empty;
        public string Accuracy { get; set; } = string.Empty;
        public string Error { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Cause { get; set; } = string.Empty;
        public string Resolution { get; set; } = string.Empty;
    }
}
