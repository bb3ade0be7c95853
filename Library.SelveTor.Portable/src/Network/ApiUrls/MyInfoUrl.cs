/*
 * Appends postie or csp to a SelveTor base ending in /info/v2/local/, read once when the type
 * initialises.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class MyInfoUrl : BaseUrl
    {
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/info/v2/local/";

        public static string GetLocalPostieUrl()
        {
            return baseUrl + "postie";
        }

        public static string GetLocalCustomerServicePointUrl()
        {
            return baseUrl + "csp";
        }
    }
}
