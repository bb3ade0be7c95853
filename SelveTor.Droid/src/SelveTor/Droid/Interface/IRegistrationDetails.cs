/*
 * Holds a new user's request body, password and token, with ResetValues to reset them.
 */
using Library.SelveTor.Portable.Models.WebService.Registration;

namespace SelveTor.Droid.Interface
{
    public interface IRegistrationDetails
    {
        NewUserRequestBody NewUser { get; set; }

        string Password { get; set; }

        string Token { get; set; }

        void ResetValues();
    }
}
