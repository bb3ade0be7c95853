/*
 * Implements IApiErrorMapper for login by passing only the status and error code to
 * TorvarelLoginError.Network, which builds the NetworkError.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public class LoginApiErrorMapper : IApiErrorMapper
    {
        public NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string url = null)
        {
            return TorvarelLoginError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }
    }
}
