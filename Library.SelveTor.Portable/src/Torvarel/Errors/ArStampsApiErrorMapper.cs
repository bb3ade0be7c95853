/*
 * Turns an HTTP status from the ArStamps calls into a NetworkError.
 * EmbeddedDigitalMessagesApiErrorMapper meets IApiErrorMapper by handing only the status and error
 * code to ArStampsError.Network. Its switch picks one NetworkError builder per status and tags the
 * result with the journey name and a number for that case. A null status, or any status without a
 * case, ends up as the 400 error. The static message field is reset from the string resource at
 * the start of each call, before any branch reads it.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Extensions;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public class EmbeddedDigitalMessagesApiErrorMapper : IApiErrorMapper
    {
        public NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string url = null)
        {
            return ArStampsError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }
    }

    public abstract class ArStampsError
    {
        /// <summary>
        /// Journey name passed to every builder call in this class, so all errors built here carry
        /// the same journey.
        /// </summary>
        private const string journey = "ArStamps";

        public class Network
        {
            static string message = string.Empty;
            public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null)
            {
                NetworkError networkError = null;

                // Set before the switch so every branch that passes a message, including the
                // fallback, uses the current resource text.
                message = StringResource.something_went_wrong_please_;

                // A switch on a nullable value: a null status matches no case, and neither does
                // any status not listed, so networkError stays null and the fallback below handles
                // it.
                switch (httpStatusCode)
                {
                    case HttpStatusCodeType.BadRequest_400:
                        networkError = NetworkError.BuildHttpError400BadRequest(journey, 1, null, message);
                        break;
                    case HttpStatusCodeType.AuthorisationFailure_401:
                        // The only branch that forwards the caller's errorCode, and the only one
                        // that passes no message.
                        networkError = NetworkError.BuildHttpError401LoginExpired(journey, 2, errorCode, null);
                        break;
                    case HttpStatusCodeType.AccessForbidden_403:
                        networkError = NetworkError.BuildHttpError403AccessForbidden(journey, 3, null, message);
                        break;
                    case HttpStatusCodeType.ResourceNotFound_404:
                        networkError = NetworkError.BuildHttpError404NotFound(journey, 4, null, message);
                        break;
                    case HttpStatusCodeType.IncorrectHttpOperation_405:
                        // Returns at once instead of breaking; the outcome is the same, because
                        // the fallback only runs when networkError is still null.
                        return NetworkError.BuildHttpError405NotAllowed(journey, 5, null, message);
                    case HttpStatusCodeType.InternalServerError_500:
                        networkError = NetworkError.BuildHttpError500InternalServer(journey, 6, null, message);
                        break;
                    case HttpStatusCodeType.ServiceUnavailable_503:
                        networkError = NetworkError.BuildHttpError503ServiceUnavailable(journey, 7, null, message);
                        break;
                    case HttpStatusCodeType.NoStatus:
                        networkError = NetworkError.BuildHttpError200NoMedia(journey, 9, null, message);
                        break;
                }

                // Fallback for null or unlisted statuses: it uses the same builder and number as
                // the 400 case. For example, a null status skips every case and returns the 400
                // error with number 1.
                if (networkError == null)
                {
                    networkError = NetworkError.BuildHttpError400BadRequest(journey, 1, null, message);
                }
                return networkError;
            }
        }
    }
}
