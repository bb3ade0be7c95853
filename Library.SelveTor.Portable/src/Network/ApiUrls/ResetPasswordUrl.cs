/*
 * Returns the fixed address of the password reset request page on the public web site.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class ResetPasswordUrl
    {
        private static readonly string baseUrl = $"https://www.postal-service.example/password-request/reset";
        
        public static string GetUrl()
        {
            return baseUrl;
        }
    }
}
