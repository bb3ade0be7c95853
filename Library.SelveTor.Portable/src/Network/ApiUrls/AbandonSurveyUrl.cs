/*
 * Gives the gateway survey-response address, built once when the type initialises and returned
 * unchanged.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class AbandonSurveyUrl : BaseUrl
    {
        private static readonly string BaseUrl = $"{GetGatewayUrl()}/servicemessage/api/v3/addsurveyresponse/";

        public static string GetSurveyUrl()
        {
            return BaseUrl;
        }
    }
}
