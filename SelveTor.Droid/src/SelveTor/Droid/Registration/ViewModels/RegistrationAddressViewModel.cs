using Library.SelveTor.Portable.Models.MyAccount;

namespace SelveTor.Droid.Registration.ViewModels
{
    /// <summary>
    /// Holds the registration's address search; the address saved becomes the new user's home
    /// address, sent when the account is created.
    /// </summary>
    public class RegistrationAddressViewModel : RegistrationBaseViewModel, IAdressSearchableViewModelContent
    {
        public SearcheableAddress Content { get; }

        public RegistrationAddressViewModel()
        {
            Content = new SearchableAddressRegistration(SetHomeAddress);
        }

        private void SetHomeAddress(AddressDetails address)
        {
            // The found address's DPS and position, with the account's address update's fallbacks
            // where the finder gave none.
            RegistrationDetails.NewUser.Address = new UserAddressModel
            {
                DisplayName = address.DisplayName,
                FlatName = address.FlatName,
                PropertyName = address.PropertyName,
                PropertyNumber = address.PropertyNumber,
                Street = address.Street,
                City = address.City,
                County = address.County,
                Country = address.Country,
                PostCode = address.PostCode,
                Dps = string.IsNullOrWhiteSpace(address.Dps) ? "9Z" : address.Dps,
                DpsFlag = address.DpsFlag,
                Latitude = string.IsNullOrWhiteSpace(address.Latitude) ? "0" : address.Latitude,
                Longitude = string.IsNullOrWhiteSpace(address.Longitude) ? "0" : address.Longitude,
                Type = "personal"
            };
        }
    }
}
