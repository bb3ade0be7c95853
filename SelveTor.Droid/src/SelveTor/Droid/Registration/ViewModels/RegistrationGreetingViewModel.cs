/*
 * Exposes the new user's first name from RegistrationDetails for the greeting screen and keeps no
 * state of its own.
 */
namespace SelveTor.Droid.Registration.ViewModels
{
    public class RegistrationGreetingViewModel : RegistrationBaseViewModel
    {
        public string GreetingName => RegistrationDetails.NewUser.FirstName;

        public RegistrationGreetingViewModel()
        {
        }
    }
}
