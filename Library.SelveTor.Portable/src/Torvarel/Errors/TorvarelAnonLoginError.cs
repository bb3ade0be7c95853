/*
 * Picks the NetworkError for a failed anonymous login and passes tokenType into each result. The
 * checks run in order: 400, then 401, then parsed code 1397, then a general fallback. So a 401
 * carrying E1397 takes the 401 branch.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelAnonLoginError
{
    private const string journey = "AnonymousLogin";

    public class Network
    {
        public static NetworkError GetNetworkErrorModel(AnonTokenType tokenType, HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null)
        {
            // "E0007" becomes 7 after lowercasing and trimming leading e's. A null or non-numeric
            // code leaves 0, which matches no branch below.
            int.TryParse(errorCode?.ToLower().TrimStart('e'), out int errorCodeValue);

            if (httpStatusCode == HttpStatusCodeType.BadRequest_400)
            {

                return NetworkError.BuildErrorGeneral(journey, 4, errorCode, tokenType);
            }

            if (httpStatusCode == HttpStatusCodeType.AuthorisationFailure_401)
            {
                // Only code 7 with this exact cause text, compared ignoring case, gets the sorry
                // message. Every other 401 gets the daily usage limit message.
                if (errorCodeValue == 7 &&
                    !string.IsNullOrWhiteSpace(errorCause) &&
                    errorCause.Equals("Number of free calls exceeded or profile is revoked", StringComparison.OrdinalIgnoreCase))
                {
                    return new NetworkError(null, StringResource.sorry_you_currently_cannot_, null, null, ((int)httpStatusCode).ToString(), null, tokenType);
                }

                return new NetworkError(null, StringResource.you_reached_your_daily_usage_limit, null, null, ((int)httpStatusCode).ToString(), null, tokenType);
            }

            if (errorCodeValue == 1397)
            {
                return new NetworkError(null, StringResource.sorry_an_internal_server_error_occurred_whilst_processing_, null, null, httpStatusCode.ToString(), null, tokenType);
            }

            return NetworkError.BuildErrorGeneral(journey, 6, errorCode, tokenType);
        }
    }
}
