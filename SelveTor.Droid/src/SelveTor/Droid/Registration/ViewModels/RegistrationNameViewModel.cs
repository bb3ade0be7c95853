/*
 * Reads and writes the first and last name directly on RegistrationDetails.NewUser. The view model
 * keeps no copy, so the getters always show the last value written there.
 */
namespace SelveTor.Droid.Registration.ViewModels
{
    public class RegistrationNameViewModel : RegistrationBaseViewModel
    {
        public string FirstName => RegistrationDetails.NewUser.FirstName;
        public string LastName => RegistrationDetails.NewUser.LastName;

        public void SetFirstName(string firstName)
        {
            RegistrationDetails.NewUser.FirstName = firstName;
        }

        public void SetLastName(string lastName)
        {
            RegistrationDetails.NewUser.LastName = lastName;
        }

        public RegistrationNameViewModel()
        {

        }
    }
}
