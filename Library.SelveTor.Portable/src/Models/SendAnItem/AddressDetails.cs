/*
 * Mutable holder for one contact and postal address in the send-an-item flow. Every field is a
 * settable string with no checks, so null or blank values pass through unchanged. Its Postcode
 * keeps any spaces it is given, while Address.Postcode strips them.
 */
namespace Library.SelveTor.Portable.Models.SendAnItem
{
    public class AddressDetails
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string CompanyName { get; set; }

        public string City { get; set; }

        public string Postcode { get; set; }

        public string Dps { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string County { get; set; }

        public string Label { get; set; }

        public string PhoneNumber { get; set; }

        public string Email { get; set; }
    }
}
