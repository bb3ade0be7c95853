/*
 * Maps an HTTP status and service error code from a consumer collection orders call to a
 * NetworkError in two passes. First the status picks a builder (400, 404, 500 and 503 with ids 1,
 * 3, 4 and 5), and any other or null status falls back to general error 6. 429 returns at once.
 * Second, the parsed error code replaces the message on whatever error was built.
 */
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public abstract class TorvarelConsumerCollectionOrdersError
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
                // Null here means no status case has built an error yet. The check after the
                // switch relies on this.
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
                        // Returns early, so a 429 error keeps its builder's message and skips the
                        // message override below.
                        return NetworkError.BuildHttpError429TooManyRequests(journey, errorCode);
                    case HttpStatusCodeType.InternalServerError_500:
                        networkError = NetworkError.BuildHttpError500InternalServer(journey, 4, errorCode);
                        break;
                    case HttpStatusCodeType.ServiceUnavailable_503:
                        networkError = NetworkError.BuildHttpError503ServiceUnavailable(journey, 5, errorCode);
                        break;
                }

                // Covers a null status and any status not listed above.
                if (networkError == null)
                {
                    networkError = NetworkError.BuildErrorGeneral(journey, 6, errorCode);
                }

                // Convert the error code into an id
                var errorId = int.TryParse(errorCode?.ToLower().TrimStart('e'), out var errorIdNumber) ? (int?)errorIdNumber : null;

                // The id is null when errorCode is missing or not numeric after trimming the
                // leading 'e', so that case goes to the default.
                switch (errorId)
                {
                    // Codes 1671 and 1715 share the postcode message.
                    case 1671: // MINBURST_ERROR_CODE
                    case 1715: // MAXPOINTSZEROERROR_ERROR_CODE
                        {
                            networkError.Message =
                                StringResource.sorry_we_dont_currently_collect_from_the_postcode_;
                            break;
                        }
                    case 1694: // TOOMANY_ERROR_CODE
                        {
                            networkError.Message =
                                StringResource.sorry_you_have_exceeded_the_number_of_items_;
                            break;
                        }
                    // Replaces the status builder's message even for a known status. For example,
                    // a 400 with code "E9999" ends as error id 1 carrying the internal server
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
