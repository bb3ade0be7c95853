/*
 * Returns the fixed address of the personal registration page, including its fixed query
 * parameter.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class RegistrationUrl
    {
        private static readonly string baseUrl =
            $"https://www.postal-service.example/user/register/personal?legacyreg=kdzqfksx";
        
        public static string GetUrl()
        {
            return baseUrl;
        }
    }
}
