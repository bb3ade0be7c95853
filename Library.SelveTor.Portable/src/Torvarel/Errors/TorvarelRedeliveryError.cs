/*
 * Turns a redelivery error code into a NetworkError, using separate numbers for GET and POST
 * requests with the same code. Codes 1, 1457 and 1477 give a system error with the "sorry there
 * was a problem" text, and code 7 gives the login-expired error. Any other method, an unparsable
 * code or an unlisted code falls to the same system error with number 23.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.SharedResources;
using System.Net.Http;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelRedeliveryError
{
    private const string journey = "Redelivery";

    public class Network
    {
        public static NetworkError GetNetworkErrorModel(HttpMethod httpMethod, string? errorCode = null, string? errorDescription= null)
        {
            // Both conditions must hold, so for a PUT or DELETE the code is never parsed. The code
            // is lowercased and leading e's are trimmed, so "E1457" parses as 1457.
            if ((httpMethod == HttpMethod.Get || httpMethod == HttpMethod.Post) && int.TryParse(errorCode?.ToLower().TrimStart('e'), out int errorCodeValue))
            {
                switch (errorCodeValue)
                {
                    case 1:
                        // GET uses 1 and POST uses 50 for the same code. The later cases pair
                        // 2/51, 6/55 and 24/72 the same way.
                        return httpMethod == HttpMethod.Get ? NetworkError.BuildError(journey, 1, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode) : NetworkError.BuildError(journey, 50, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode);

                    case 7:
                        return httpMethod == HttpMethod.Get ? NetworkError.BuildHttpError401LoginExpired(journey, 2, errorCode) : NetworkError.BuildHttpError401LoginExpired(journey, 51, errorCode);

                    case 1457:
                        return httpMethod == HttpMethod.Get ? NetworkError.BuildError(journey, 6, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode) : NetworkError.BuildError(journey, 55, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode);

                    case 1477:
                        return httpMethod == HttpMethod.Get ? NetworkError.BuildError(journey, 24, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode) : NetworkError.BuildError(journey, 72, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode);
                }
            }

            return NetworkError.BuildError(journey, 23, StringResource.sorry_there_was_a_problem_, TorvarelErrorTypeCategory.SystemError, errorCode);
        }
    }
}
