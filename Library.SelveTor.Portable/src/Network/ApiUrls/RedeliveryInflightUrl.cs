/*
 * Builds delivery-change addresses for one mail piece: which options are available, the options
 * for a postcode, and where a choice is submitted. It also builds a neighbouring-postcode address
 * match and an office search on the main API host, outside the mail piece path.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class RedeliveryInflightUrl : BaseUrl
    {
        /// <summary>
        /// Ends with a slash, so the mail piece id is appended directly.
        /// </summary>
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/delivery-change/v1/mailpieces/";
        
        public static string RedeliveryOptionsAvailability(string mailpieceId)
        {
            return $"{baseUrl}{mailpieceId}/options/availability";
        }

        public static string RedeliveryOptions(string mailpieceId, string postcode)
        {
            return $"{baseUrl}{mailpieceId}/options?postCode={postcode}";
        }

        /// <summary>
        /// The chosen option is posted to the options of the mail piece, without the postcode,
        /// which travels in the body.
        /// </summary>
        public static string RedeliveryOptionsSubmit(string mailpieceId)
        {
            return $"{baseUrl}{mailpieceId}/options";
        }

        public static string NeighbouringPostcode(string originalPostcode, string neighbouringPostcode)
        {
            return $"{GetSelveTorUrl()}/addresses/v1/{originalPostcode}/matches?neighbouringPostcode={neighbouringPostcode}";
        }

        public static string OfficeLocations(string postcode, bool hasDeliveryOffice, bool hasPostOffice)
        {
            // Both flags, or neither, leave the type empty; one flag alone selects CSP or POL. For
            // example, a delivery office only gives locationType=CSP.
            string officeType = string.Empty;
            
            if (hasDeliveryOffice && hasPostOffice)
            {
                officeType = string.Empty;
            }
            else if (hasDeliveryOffice)
            {
                officeType = "CSP";
            }
            else if (hasPostOffice)
            {
                officeType = "POL";
            }
            
            // Asks for up to 30 locations; the postcode is not escaped.
            return $"{GetSelveTorUrl()}/location-management/v1/deliveryOffice/localCollect/v2/locations?postCode={postcode}&numberOfLocations=30&locationType={officeType}";
        }
    }
}
