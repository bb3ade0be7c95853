using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Get:  Office Locations (near postcode) for a delivery change. The request is the same as the
    /// redelivery one; only the token the caller puts in the helper model differs.
    /// </summary>
    public class HttpClientRequestRedeliveryInflightOffice : HttpClientRequestRedeliveryOffice
    {
        public HttpClientRequestRedeliveryInflightOffice(INetworkAndHttpClient<ServicesNearYouModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(iNetworkAndHttpClient, httpHelperModel)
        {
        }
    }
}
