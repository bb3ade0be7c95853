/*
 * Carries the email and password pair sent with a login request.
 */
namespace Library.SelveTor.Portable.Models.WebService
{
    public class LoginRequestModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
