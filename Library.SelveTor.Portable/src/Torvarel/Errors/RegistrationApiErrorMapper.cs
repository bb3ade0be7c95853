/*
 * Implements IApiErrorMapper for registration by delegating the status, error code and error cause
 * to TorvarelRegistrationError.Network, which produces the NetworkError.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public class RegistrationApiErrorMapper : IApiErrorMapper

    {
        public NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string url = null)
        {
            return TorvarelRegistrationError.Network.GetNetworkErrorModel(httpStatusCode, errorCode, errorCause);
        }
    }
}
