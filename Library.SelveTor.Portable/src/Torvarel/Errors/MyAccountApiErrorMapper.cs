/*
 * Implements IApiErrorMapper for account calls, handing the status, error code and request url to
 * TorvarelMyAccountError.Network to build the NetworkError.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public class MyAccountApiErrorMapper : IApiErrorMapper
    {
        public NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string url = null)
        {
            return TorvarelMyAccountError.Network.GetNetworkErrorModel(httpStatusCode, errorCode, url);
        }
    }
}
