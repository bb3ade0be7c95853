/*
 * Implements IApiErrorMapper for anonymous login by delegating to TorvarelAnonLoginError.Network,
 * with the token type fixed to AnonTokenType.PennyBlack and the status, code and cause forwarded.
 */
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public class AnonLoginApiErrorMapper : IApiErrorMapper
    {
        public NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string url = null)
        {
            return TorvarelAnonLoginError.Network.GetNetworkErrorModel(AnonTokenType.PennyBlack, httpStatusCode, errorCode, errorCause);
        }
    }
}
