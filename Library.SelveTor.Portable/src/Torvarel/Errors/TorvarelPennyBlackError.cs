/*
 * Maps an HTTP status from the "PennyBlack" flow to a NetworkError, with its own builder and
 * number for each status. It covers the widest set of statuses among the status mappers here: 400,
 * 401, 403, 404, 405, 500, 503 and NoStatus. Anything else, including a null status or 429, gets
 * the general error with number 8.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelPennyBlackError
{
    private const string journey = "PennyBlack";

    public class Network
    {
        public static NetworkError GetNetworkErrorModel(
            HttpStatusCodeType? httpStatusCode = null,
            string? errorCode = null,
            string? errorCause = null)
        {
            NetworkError? result = null;

            if (httpStatusCode != null)
            {
                switch (httpStatusCode)
                {
                    case HttpStatusCodeType.BadRequest_400:
                        result = NetworkError.BuildHttpError400BadRequest(journey, 1, errorCode);
                        break;

                    case HttpStatusCodeType.AuthorisationFailure_401:
                        result = NetworkError.BuildHttpError401LoginExpired(journey, 2, errorCode);
                        break;

                    case HttpStatusCodeType.AccessForbidden_403:
                        result = NetworkError.BuildHttpError403AccessForbidden(journey, 3, errorCode);
                        break;

                    case HttpStatusCodeType.ResourceNotFound_404:
                        result = NetworkError.BuildHttpError404NotFound(journey, 4, errorCode);
                        break;

                    case HttpStatusCodeType.IncorrectHttpOperation_405:
                        // This case returns directly instead of setting result. The outcome is the
                        // same, because the fallback below runs only when result is null.
                        return NetworkError.BuildHttpError405NotAllowed(journey, 5, errorCode);

                    case HttpStatusCodeType.InternalServerError_500:
                        result = NetworkError.BuildHttpError500InternalServer(journey, 6, errorCode);
                        break;

                    case HttpStatusCodeType.ServiceUnavailable_503:
                        result = NetworkError.BuildHttpError503ServiceUnavailable(journey, 7, errorCode);
                        break;

                    // NoStatus is routed to the builder named for a 200 response without media,
                    // with number 9.
                    case HttpStatusCodeType.NoStatus:
                        result = NetworkError.BuildHttpError200NoMedia(journey, 9, errorCode);
                        break;
                }
            }
            // Reached for a null status or one not matched above. The 405 case never gets here.
            result ??= NetworkError.BuildErrorGeneral(journey, 8, errorCode);

            return result;
        }
    }
}
