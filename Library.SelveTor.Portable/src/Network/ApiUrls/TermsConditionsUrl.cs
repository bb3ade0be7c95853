/*
 * Returns the fixed address of the app's terms and conditions page on the public web site.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class TermsConditionsUrl
    {
        private static readonly string termsConditionsUrl = "https://www.postal-service.example/app/terms";
        
        public static string GetTermsConditionsUrl()
        {
            return termsConditionsUrl;
        }
    }
}
