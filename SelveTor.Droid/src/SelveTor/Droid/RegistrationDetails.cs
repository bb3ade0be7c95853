using Library.SelveTor.Portable.Models.WebService.Registration;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid
{
    /// <summary>
    /// The details gathered over the registration screens, shared by their view models through
    /// the app's container.
    /// </summary>
    public class RegistrationDetails : IRegistrationDetails
    {
        /// <summary>
        /// Never null, so the screens can fill it in field by field.
        /// </summary>
        public NewUserRequestBody NewUser { get; set; } = new NewUserRequestBody();

        public string Password { get; set; }

        public string Token { get; set; }

        public void ResetValues()
        {
            NewUser = new NewUserRequestBody();
            Password = null;
            Token = null;
        }
    }
}
