/*
 * Builds the gateway app-config address on each call; for 2, "17" and "5.1" it ends
 * /appconfig/2/17/5.1.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class AppConfigUrl : BaseUrl
    {
        public static string Get(int deviceTypeId, string platformVersion, string appVersion)
        {
            return GetGatewayUrl() + $"/servicemessage/api/v5/appconfig/{deviceTypeId}/{platformVersion}/{appVersion}";
        }
    }
}
