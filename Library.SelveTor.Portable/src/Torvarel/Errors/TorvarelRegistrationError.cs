/*
 * Maps an HTTP status from registration to a NetworkError under the "Registration" journey.
 * Statuses 400, 404, 500, 503 and NoStatus each get a dedicated builder, with the same numbers the
 * address lookup mapper uses. Any other status, such as 401, or a null status becomes the general
 * error with number 8. The caller's error code is passed through unchanged.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelRegistrationError
{
    private const string journey = "Registration";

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

                    case HttpStatusCodeType.ResourceNotFound_404:
                        result = NetworkError.BuildHttpError404NotFound(journey, 4, errorCode);
                        break;

                    case HttpStatusCodeType.InternalServerError_500:
                        result = NetworkError.BuildHttpError500InternalServer(journey, 6, errorCode);
                        break;

                    case HttpStatusCodeType.ServiceUnavailable_503:
                        result = NetworkError.BuildHttpError503ServiceUnavailable(journey, 7, errorCode);
                        break;

                    // NoStatus uses the builder named for a 200 response without media, numbered
                    // 9.
                    case HttpStatusCodeType.NoStatus:
                        result = NetworkError.BuildHttpError200NoMedia(journey, 9, errorCode);
                        break;
                }
            }
            result ??= NetworkError.BuildErrorGeneral(journey, 8, errorCode);

            return result;
        }
    }
}
