/*
 * Builds push API addresses under the SelveTor base for device registration, mail piece tracking
 * subscriptions and email subscriptions. The bases are built once when the type initialises, and
 * the methods only append to them.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class AzureUrl : BaseUrl
    {
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/pushapi/app/v2";
        public static readonly string BaseUrlRegistration = $"{baseUrl}/registration";
        public static readonly string BaseUrlMailPiece = $"{baseUrl}/subscription/track";

        public static string RegisterDevice()
        {
            return BaseUrlRegistration;
        }

        public static string UnRegisterDevice(string installationId)
        {
            // For the id "abc" this gives .../registration/abc.
            return BaseUrlRegistration + "/" + installationId;
        }

        public static string Mailpiece(string mailPieceId)
        {
            return BaseUrlMailPiece + "/" + mailPieceId;
        }

        public static string SubscriptionEmail()
        {
            return baseUrl + "/subscription/email";
        }
    }
}
