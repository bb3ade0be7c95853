/*
 * Returns the general "PostieInYourPocket" NetworkError with number 1 for user info failures,
 * whatever the HTTP method, passing on only the error code.
 */
using Library.SelveTor.Portable.Enums;
using System.Net.Http;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelUserInfoError
{
    private const string journey = "PostieInYourPocket";

    public class Network
    {
        public static NetworkError GetNetworkErrorModel(HttpMethod? httpMethod = null, string? errorCode = null)
        {
            return NetworkError.BuildErrorGeneral(journey, 1, errorCode);
        }
    }
}
