/*
 * Maps a proof-of-posting HTTP status and error code to a NetworkError. Only three numeric codes,
 * each paired with a 404, get their own errors (ids 1–3). Everything else, including a missing or
 * non-numeric code, gives general error 4.
 */
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public abstract class TorvarelProofOfPostingError
    {
        #region Private Constants

        private const string journey = "MyProofsOfPosting";

        #endregion

        #region 2000-2999 Network Errors

        public class Network
        {
            #region General 2000-2999

            public static NetworkError GetNetworkErrorModel
                (
                HttpStatusCodeType? httpStatusCode = null,
                string errorCode = null
                )
            {
                // Convert the error code into an id
                if (Int32.TryParse(errorCode?.ToLower().TrimStart('e'), out var errorId))
                {
                    // The code alone is not enough: 1142 with a 500, for example, skips every
                    // branch and returns general error 4.
                    if (errorId == 1142 && httpStatusCode == HttpStatusCodeType.ResourceNotFound_404)
                    {
                        // This error is built with an empty message string, unlike its two
                        // siblings.
                        return NetworkError.BuildError(journey, 1, string.Empty, TorvarelErrorTypeCategory.ServiceMessage, errorCode); // NO_RECORDS_FOUND_WITH_PREPAY_TOKEN_AND_MAILPAC
                    }
                    else if (errorId == 1143 && httpStatusCode == HttpStatusCodeType.ResourceNotFound_404)
                    {
                        return NetworkError.BuildError(journey, 2, StringResource.sorry_we_do_not_recognise_this_parcel_postbox_location_barcode, TorvarelErrorTypeCategory.ServiceMessage, errorCode); // NO_RECORDS_FOUND_WITH_PREPAY_TOKEN_AND_MAILCHIP
                    }
                    else if (errorId == 1146 && httpStatusCode == HttpStatusCodeType.ResourceNotFound_404)
                    {
                        return NetworkError.BuildError(journey, 3, StringResource.sorry_electronic_proof_of_postage_has_expired, TorvarelErrorTypeCategory.ServiceMessage, errorCode); // NO_RECORDS_FOUND_WITH_PREPAY_TOKEN_MAILCHIP_AND_STARTDATE_AND_INTEGRATOR_PRODUCT_ID
                    }
                }

                // Reached for unparsed codes, other codes, or known codes without a 404.
                return NetworkError.BuildErrorGeneral(journey, 4, errorCode);
            }

            #endregion
        }
        #endregion
    }
}
