/*
 * Holds sign-up journey state (lookup data, registration details, whether keep-me-logged-in was
 * shown), which the constructor and ResetValues rebuild as fresh objects.
 */
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.JourneySignUp
{
    public class SignUpModel: ISignUpModel
    {
        public SignUpLookUpData LookUpData { get; set; }
        public Library.SelveTor.Portable.Models.WebService.RegistrationModel RegistrationDetails { get; set; }

        public bool KeepMeLoggedInShown { get; set; }

        public SignUpModel()
        {
            Initialize();
        }
        void Initialize()
        {
            LookUpData = new SignUpLookUpData();
            RegistrationDetails = new Library.SelveTor.Portable.Models.WebService.RegistrationModel();
            KeepMeLoggedInShown = false;
        }

        /// <summary>
        /// Swaps in new instances rather than clearing them, so anything still holding the old
        /// objects keeps their values.
        /// </summary>
        public void ResetValues()
        {
            Initialize();
        }
    }
}
