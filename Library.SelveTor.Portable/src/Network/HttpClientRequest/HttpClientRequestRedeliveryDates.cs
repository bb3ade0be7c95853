using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Get:  the dates an item can be redelivered on
    /// </summary>
    public class HttpClientRequestRedeliveryDates : HttpClientRequestBase<RedeliveryDatesModel>
    {
        public HttpClientRequestRedeliveryDates(INetworkAndHttpClient<RedeliveryDatesModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestDeliveryDates(string postcode, string dateOnCard)
        {
            // Both values are escaped, so a postcode such as "X1 2Y" is sent as "X1%202Y". Null
            // becomes empty first, because EscapeDataString throws on null.
            url = RedeliveryUrl.GetRedeliveryDates(Uri.EscapeDataString(postcode ?? string.Empty), Uri.EscapeDataString(dateOnCard ?? string.Empty));
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage { Method = HttpMethod.Get, RequestUri = new Uri(url) };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // A null model, a null list and an empty list all fail below, because a null Count
            // compared with 0 is false.
            var dates = JsonHelper.Deserialize<RedeliveryDatesModel>(responseString);

            // With no date to choose from nothing can be booked, so an empty list is a failure.
            if (dates?.RedeliveryDates?.Count > 0)
            {
                iNetworkAndHttpClient.Success(dates);
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseApiErrorModel = JsonHelper.Deserialize<ApiErrorModel>(responseString);

            // Only the first error's code and description shape the message. With no errors
            // listed, the generic failure is used.
            if (responseApiErrorModel != null && responseApiErrorModel.Errors.Count > 0)
            {
                iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetRedeliveryErrorMessage(HttpMethod.Get, responseApiErrorModel.Errors[0].Code, responseApiErrorModel.Errors[0].Description));
            }
            else
            {
                // Also reached when the error body reads as no model.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }
    }
}
