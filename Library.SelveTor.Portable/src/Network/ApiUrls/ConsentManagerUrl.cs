/*
 * Builds the consent manager endpoint on the gateway host, under version 2 of its service message
 * API.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class ConsentManagerUrl : BaseUrl
    {
        private static readonly string baseUrl = GetGatewayUrl();
        
        public static string GetConsentManagerUrl()
        {
            return $"{baseUrl}/servicemessage/api/v2/consentmanager";
        }
    }
}
