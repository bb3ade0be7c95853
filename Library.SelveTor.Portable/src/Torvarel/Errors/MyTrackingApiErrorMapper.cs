/*
 * Builds tracking API NetworkError values by passing the status code and error code to
 * NetworkRequestHelper.GetTrackingErrorMessage.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network.HelperNetwork;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public class MyTrackingApiErrorMapper : IApiErrorMapper
{
    public NetworkError GetNetworkErrorModel(
        HttpStatusCodeType? httpStatusCode = null,
        string? errorCode = null,
        string? errorCause = null,
        string? url = null)
    {
        // Every parameter defaults to null, so a caller may pass only some of them, and nulls go
        // to the helper as given.
        return NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode);
    }
}
