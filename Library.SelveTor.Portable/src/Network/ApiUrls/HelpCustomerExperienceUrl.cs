namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class HelpCustomerExperienceUrl : BaseUrl
    {
        public static string Get()
        {
            // Reads GetSelveTorUrl on every call rather than caching it.
            return GetSelveTorUrl() + "/customer-services/v2/opening-hours";
        }
    }
}
