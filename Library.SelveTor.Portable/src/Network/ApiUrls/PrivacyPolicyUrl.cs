/*
 * Returns the fixed address of the app's privacy policy page on the public web site.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class PrivacyPolicyUrl
    {
        private static readonly string privacyPolicyUrl =
            "https://www.postal-service.example/app/privacy";
        
        public static string GetPrivacyPolicyUrl()
        {
            return privacyPolicyUrl;
        }
    }
}
