/*
 * Shared sign-up state: lookup data, the registration details being entered, a flag for whether
 * keep-me-logged-in was shown, and a reset.
 */
using SelveTor.Droid.JourneySignUp;
using Library.SelveTor.Portable.Models.WebService;

namespace SelveTor.Droid.Interface
{
    public interface ISignUpModel
    {
        SignUpLookUpData LookUpData { get; set; }
            
        RegistrationModel RegistrationDetails { get; set; }

        bool KeepMeLoggedInShown { get; set; }

        void ResetValues();
    }
}
