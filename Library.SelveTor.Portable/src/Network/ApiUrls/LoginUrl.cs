/*
 * Gives the token address on the main API host, and the same path on the protected host for
 * requests that carry the sensor header.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class LoginUrl : BaseUrl
    {
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/login/v1/tokens";
        
        public static string GetLoginUrl()
        {
            return baseUrl;
        }

        public static string GetProtectedLoggedInLoginUrl()
        {
            return $"{GetProtectedSelveTorUrl()}/login/v1/tokens";
        }
    }
}
