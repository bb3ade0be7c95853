/*
 * Fixed postage endpoint strings for quote, create, QR code, label and history, all joined to one
 * gateway base.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class IxbeVikUrls
    {
        private static readonly string baseUrl = "https://mobile-app-external-gateway-uat.postage-partner.example/api/v1/";

        /// <summary>
        /// Static initializers run in textual order, so baseUrl must stay above these; moving it
        /// below would leave the prefix empty.
        /// </summary>
        public static readonly string GetPriceQuote = $"{baseUrl}Postage/GetPriceQuote";
        public static readonly string CreatePostageUrl = $"{baseUrl}Postage/CreatePostage";
        /// <summary>
        /// These end in "?uuid=", so callers append the uuid value directly.
        /// </summary>
        public static readonly string RetrieveQRCode = $"{baseUrl}Postage/QrCode/?uuid=";
        public static readonly string RetrievePostageLabel = $"{baseUrl}Postage/Label/?uuid=";
        public static readonly string RetrieveHistory = $"{baseUrl}Postage/History";
    }
}
