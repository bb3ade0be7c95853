/*
 * Returns a fixed address for the hosted size guide JSON file; no request is made here.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class RmHostedSizeGuideUrl : BaseUrl
    {
        public static string Get()
        {
            return "https://www.postal-service.example/sites/default/files/json/RmHostedSizeGuide_426DD4AE-8F02-43D2-B126-2CB34ABA99FE.json";
        }
    }
}
