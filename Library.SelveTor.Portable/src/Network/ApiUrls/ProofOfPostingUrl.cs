/*
 * Builds postbox endpoint paths under the gateway's postbox/api/v1/ root, keyed by a postbox
 * barcode.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class ProofOfPostingUrl : BaseUrl
    {
        /// <summary>
        /// Computed once from GetGatewayUrl() when the type is first used.
        /// </summary>
        private static readonly string baseUrl = $"{GetGatewayUrl()}/postbox/api/v1/";

        public static string GetParcelPostboxLocation(string parcelPostboxBarcode)
        {
            return $"{baseUrl}businessbox/{parcelPostboxBarcode}";
        }

        public static string GetParcelPostboxAddress(string parcelPostboxBarcode)
        {
            return $"{baseUrl}businessbox/{parcelPostboxBarcode}/address";
        }

        public static string GetEpop(string referenceNumber, string parcelPostboxBarcode)
        {
            // For example, GetEpop("R1", "B2") gives baseUrl + "epop/R1?barcode=B2", with neither
            // value escaped.
            return $"{baseUrl}epop/{referenceNumber}?barcode={parcelPostboxBarcode}";
        }
    }
}
