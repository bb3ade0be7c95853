/*
 * Forwards the status, error code and cause to TorvarelAddressFindError.Network, which builds the
 * NetworkError for address-find calls behind the common IApiErrorMapper interface.
 */
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public class AddressFindApiErrorMapper : IApiErrorMapper
    {
        public NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string url = null)
        {
            return TorvarelAddressFindError.Network.GetNetworkErrorModel(httpStatusCode, errorCode, errorCause);
        }
    }
}
