namespace Library.SelveTor.Portable.Network.ApiUrls
{
    /// <summary>
    /// Web pages of the redelivery journey rather than API calls; the steps run book, deliver,
    /// details.
    /// </summary>
    public class RedeliveryUrl
    {
        private static readonly string baseUrl = "https://www.postal-service.example/personal/receiving-mail/redelivery_m/";
        
        public static string GetUrl()
        {
            return baseUrl;
        }
        
        public static string RedeliveryStep1()
        {
            return $"{baseUrl}book";
        }
        
        public static string RedeliveryStep2()
        {
            return $"{baseUrl}deliver";
        }
        
        public static string RedeliveryStep3()
        {
            return $"{baseUrl}details";
        }
    }
}
