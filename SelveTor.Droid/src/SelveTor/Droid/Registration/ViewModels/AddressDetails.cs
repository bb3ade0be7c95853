
namespace SelveTor.Droid.Registration.ViewModels
{
    /// <summary>
    /// One postal address of the user, as found by the address search or typed in; posted through
    /// LiveData to the address screens. It has the fields of the account's saved addresses.
    /// </summary>
    public class AddressDetails : Java.Lang.Object
    {
        public int ID { get; set; }

        public string DisplayName { get; set; }

        public string Type { get; set; }

        public bool IsPrimary { get; set; }

        public bool IsDefault { get; set; }

        public string FlatName { get; set; }

        public string PropertyName { get; set; }

        public string PropertyNumber { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string Country { get; set; }

        public string PostCode { get; set; }

        public string Dps { get; set; }

        public bool DpsFlag { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }
    }
}
