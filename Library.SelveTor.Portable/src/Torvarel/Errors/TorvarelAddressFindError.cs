/*
 * Maps an HTTP status from the address lookup flow to a NetworkError, built by NetworkError's
 * factory methods under the "AddressFind" journey name with a number that differs per status. Only
 * 400, 404, 500, 503 and NoStatus get a dedicated builder. The caller's errorCode is passed
 * through unchanged to whichever builder is chosen.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using System.Net.Http;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelAddressFindError
{
    private const string journey = "AddressFind";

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

                    case HttpStatusCodeType.NoStatus:
                        result = NetworkError.BuildHttpError200NoMedia(journey, 9, errorCode);
                        break;
                }
            }
            // A status not listed in the switch, such as 401, leaves result null, so this line
            // turns it into the general error with number 8. A null status also reaches here and
            // gets the same result.
            result ??= NetworkError.BuildErrorGeneral(journey, 8, errorCode);

            return result;
        }
    }
}
