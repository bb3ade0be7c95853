/*
 * Fetches office locations near a postcode and reports them through the injected network callback.
 * StartRequestOffice stores the query URL in the inherited url field and starts the base request,
 * and CreateHttpResponseMessage sends a GET to that URL with JSON, client-id and bearer-style
 * authorization headers. A success body is parsed into a capped list of offices for Success, while
 * a failure body is parsed as an API error and turned into a FailedNetwork message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Get:  Office Locations (near postcode)
    /// </summary>
    public class HttpClientRequestRedeliveryOffice : HttpClientRequestBase<ServicesNearYouModel>
    {
        public HttpClientRequestRedeliveryOffice(INetworkAndHttpClient<ServicesNearYouModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) 
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestOffice(string postcode, bool hasDeliveryOffice, bool hasPostOffice)
        {
            // CreateHttpResponseMessage builds its Uri from url, so url is assigned before the
            // request starts.
            url = RedeliveryInflightUrl.OfficeLocations(postcode, hasDeliveryOffice, hasPostOffice);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage?> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage { Method = HttpMethod.Get, RequestUri = new Uri(url) };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            // The scheme and credential both come from httpHelperModel, so whatever token type it
            // holds is sent unchanged.
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var officeLocations = JsonHelper.Deserialize<List<OfficeLocation>>(responseString);
            
            if (officeLocations != null)
            {
                // Keeps only the first MaxOfficeOffset entries in their returned order; if the cap
                // were 5 and 12 offices came back, 5 are passed on, and an empty list still counts
                // as success.
                officeLocations = officeLocations.Take(RedeliveryHelper.MaxOfficeOffset).ToList();

                iNetworkAndHttpClient.Success(new ServicesNearYouModel
                {
                    OfficeLocations = officeLocations
                });
            }
            else
            {
                // A body that deserializes to null ends in the generic failure path instead of
                // Success.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseApiErrorModel = JsonHelper.Deserialize<ApiErrorModel>(responseString);

            if (responseApiErrorModel != null && responseApiErrorModel.Errors.Count > 0)
            {
                // Only the first reported error's code and description shape the message; any
                // further errors are ignored.
                ReturnFailedNetworkByErrorCode(responseApiErrorModel.Errors[0].Code, responseApiErrorModel.Errors[0].Description);
            }
            else
            {
                // A null error model or an empty error list falls back to the same generic failure
                // as an unreadable success body.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        private void ReturnFailedNetworkByErrorCode(string? errorCode = null, string? errorDescription = null)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetRedeliveryErrorMessage(HttpMethod.Get, errorCode, errorDescription));
        }
    }
}
