/*
 * Builds a NetworkError from an optional status code, error code, cause and url, each of which
 * defaults to null.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public interface IApiErrorMapper
    {
        NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null, string? errorCause = null, string? url = null);
    }
}
