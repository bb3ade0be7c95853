/*
 * Carries the email address for a password reset; it stays null until set.
 */
namespace Library.SelveTor.Portable.Models.WebService
{
    public class ResetPasswordModel
    {
        public string EmailAddress { get; set; }
    }
}
