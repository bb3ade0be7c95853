/*
 * Holds an address as eight settable string parts, from company name to postcode; all start as
 * null and none is validated.
 */
namespace Library.SelveTor.Portable.Models.Address
{
    public class Address
    {
        public string CompanyName { get; set; }
        public string FlatNumber { get; set; }
        public string BuildingName { get; set; }
        public string BuildingNumber { get; set; }
        public string StreetOne { get; set; }
        public string StreetTwo { get; set; }
        public string Town { get; set; }
        public string Postcode { get; set; }
    }
}
