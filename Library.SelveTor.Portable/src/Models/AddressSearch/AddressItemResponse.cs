using System.Collections.Generic;
using Library.SelveTor.Portable.Models.AddressFind;

namespace Library.SelveTor.Portable.Models.AddressSearch
{
    /// <summary>
    /// The address search retrieve reply, holding the full address for one id. Items starts empty.
    /// </summary>
    public class AddressItemResponse
    {
        public List<AddressDetailsItem> Items { get; set; } = new List<AddressDetailsItem>();
    }

    /// <summary>
    /// A full address as the address-find retrieve call gives it, plus the location and delivery
    /// point fields this reply also carries.
    /// </summary>
    public class AddressDetailsItem : AddressModel
    {
        public string CountryName { get; set; } = string.Empty;

        /// <summary>
        /// Coordinates as sent, as text.
        /// </summary>
        public string Latitude { get; set; } = string.Empty;

        public string Longitude { get; set; } = string.Empty;

        public string Dps { get; set; } = string.Empty;

        public bool DpsFlag { get; set; }
    }
}
