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
        
        /// <summary>
        /// The dates an item can be redelivered on, from the postcode and the date on the card.
        /// Unlike the steps, this is an API call on the app's own host.
        /// </summary>
        public static string GetRedeliveryDates(string postcode, string dateOnCard)
        {
            return $"{BaseUrl.GetSelveTorUrl()}/redelivery/v1/dates?postCode={postcode}&dateOnCard={dateOnCard}";
        }

        /// <summary>
        /// Books the redelivery itself, on the same API as the dates.
        /// </summary>
        public static string GetRedeliverySchedule()
        {
            return $"{BaseUrl.GetSelveTorUrl()}/redelivery/v1/schedule";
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
