/*
 * Returns a fixed address for the hosted privacy notice HTML page; nothing is fetched here.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class RmHostedPrivacyNoticeUrl : BaseUrl
    {
        public static string Get()
        {
            return "https://www.postal-service.example/sites/postal-service.example/files/html/RmHostedPrivacyNotice_426DD4AE-8F02-43D2-B126-2CB34ABA99FE.html";
        }
    }
}
