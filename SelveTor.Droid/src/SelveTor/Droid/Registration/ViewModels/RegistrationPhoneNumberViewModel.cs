/*
 * Reads and writes the mobile number directly on RegistrationDetails.NewUser and keeps no copy of
 * its own.
 */
namespace SelveTor.Droid.Registration.ViewModels
{
    public class RegistrationPhoneNumberViewModel : RegistrationBaseViewModel
    {
        public string PhoneNumber => RegistrationDetails.NewUser.MobileNumber;

        public void SetPhoneNumber(string phoneNumber)
        {
            RegistrationDetails.NewUser.MobileNumber = phoneNumber;
        }

        public RegistrationPhoneNumberViewModel()
        {

        }
    }
}
