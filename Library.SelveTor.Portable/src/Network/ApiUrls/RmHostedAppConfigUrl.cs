/*
 * Returns the fixed address of a hosted JSON app configuration file, with no inputs or state.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class RmHostedAppConfigUrl : BaseUrl
    {
        public static string Get()
        {
            return "https://www.postal.example/sites/default/files/json/RMAPP_RmHostedAppConfig_12.6.0_426DD4AE-8F02-43D2-B126-2CB34ABA99FE.json";
        }
    }
}
