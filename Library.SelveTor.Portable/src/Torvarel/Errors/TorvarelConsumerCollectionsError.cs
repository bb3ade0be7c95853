/*
 * Maps an HTTP status and service error code from a consumer collections call to a NetworkError.
 * The status chooses the builder (ids 1, 3, 4, 5), 429 returns immediately, and any other or null
 * status gets general error 6. The parsed code then sets the message, whatever builder was used.
 */
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public abstract class TorvarelConsumerCollectionsError
    {
        #region Private Constants

        private const string journey = "ConsumerCollections";

        #endregion

        #region 2000-2999 Network Errors

        public class Network
        {
            #region Public Methods

            public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
            {
                // Null marks that no status matched, so the general fallback can be applied.
                NetworkError networkError = null;

                switch (httpStatusCode)
                {
                    case HttpStatusCodeType.BadRequest_400:
                        networkError = NetworkError.BuildHttpError400BadRequest(journey, 1, errorCode);
                        break;
                    case HttpStatusCodeType.ResourceNotFound_404:
                        networkError = NetworkError.BuildHttpError404NotFound(journey, 3, errorCode);
                        break;
                    case HttpStatusCodeType.TooManyRequests_429:
                        // Returns early, keeping the 429 builder's message.
                        return NetworkError.BuildHttpError429TooManyRequests(journey, errorCode);
                    case HttpStatusCodeType.InternalServerError_500:
                        networkError = NetworkError.BuildHttpError500InternalServer(journey, 4, errorCode);
                        break;
                    case HttpStatusCodeType.ServiceUnavailable_503:
                        networkError = NetworkError.BuildHttpError503ServiceUnavailable(journey, 5, errorCode);
                        break;
                }

                if (networkError == null)
                {
                    networkError = NetworkError.BuildErrorGeneral(journey, 6, errorCode);
                }

                // Convert the error code into an id
                var errorId = int.TryParse(errorCode?.ToLower().TrimStart('e'), out var errorIdNumber) ? (int?)errorIdNumber : null;

                // A missing or non-numeric code gives a null id and takes the default.
                switch (errorId)
                {
                    // Here 1453 gives the postcode message, while the collection details mapper
                    // gives the same id the not-found message.
                    case 1453: // POSTCODE_NOT_VALID_OUTWARD
                        {
                            networkError.Message = StringResource.sorry_we_dont_currently_collect_from_the_postcode_;
                            break;
                        }
                    // Any other code overrides the builder's message with the internal server
                    // error text.
                    default:
                        {
                            // All other errors are generic errors
                            networkError.Message = StringResource.sorry_an_internal_server_error_occurred_whilst_processing_;
                            break;
                        }
                }

                return networkError;
            }

            #endregion
        }
        #endregion
    }
}
