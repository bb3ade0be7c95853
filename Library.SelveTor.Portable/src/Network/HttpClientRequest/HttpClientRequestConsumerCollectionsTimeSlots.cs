/*
 * Requests the available collection time slots for a postcode-and-DPS value and an item count,
 * then reports the parsed model or an error message. StartRequest_GetTimeSlots sets the url and
 * starts the base request. CreateHttpResponseMessage builds a GET with the shared headers plus an
 * xRmgDateTime header carrying the current UTC time. Replies are parsed as
 * ConsumerCollectionTimeSlotsResponseModel on success or as a list of
 * ConsumerCollectionsTimeSlotsApiError on failure. Error messages come from the orders variant of
 * the NetworkRequestHelper lookup.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestConsumerCollectionsTimeSlots
    : HttpClientRequestBase<ConsumerCollectionTimeSlotsResponseModel>
    {
        public HttpClientRequestConsumerCollectionsTimeSlots(INetworkAndHttpClient<ConsumerCollectionTimeSlotsResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        public void StartRequest_GetTimeSlots(string postcodeAndDps, int itemCount)
        {
            // Both values go into the URL; the item count is passed through unchanged, with no
            // range check here.
            this.url = ConsumerCollectionsTimeSlotsUrl.Get(postcodeAndDps, itemCount);

            this.StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri(url),
            };

            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // The timestamp is taken once, so the request header and the recorded header carry the
            // same text. It is computed each time the request is built, not when
            // StartRequest_GetTimeSlots runs.
            var xrmgDateTime = GetCurrentDateTime();
            request.Headers.Add(xRmgDateTime, xrmgDateTime);
            headers.Add(xRmgDateTime, xrmgDateTime);

            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseStringOK(string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionTimeSlotsResponseModel>(responseString);

            // Only a null model counts as failure here; it is reported with NoStatus and an empty
            // code rather than as an HTTP error.
            if (responseModel == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                return;
            }

            iNetworkAndHttpClient.Success(responseModel);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The failure body uses the time-slot error type instead of ApiError, and only the
            // first error's code is passed on.
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ConsumerCollectionsTimeSlotsApiError>>(responseString);
            var firstError = responseModel?.Errors?.FirstOrDefault();
            ReturnFailedNetworkByErrorCode(httpStatusCode, firstError?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            // Codes are mapped with GetConsumerCollectionOrdersErrorMessage rather than
            // GetConsumerCollectionsErrorMessage.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetConsumerCollectionOrdersErrorMessage(httpStatusCode, errorCode));
        }

        #endregion

        #region private

        private string GetCurrentDateTime() {
            var datetime = DateTime.Now;
            // Converting local time to UTC gives a DateTime of Utc kind, so the "o" pattern below
            // ends the text with Z instead of a local offset.
            datetime = datetime.ToUniversalTime ();
            // Formatted as ISO 8601 with the invariant culture, so the header text does not change
            // with device locale.
            var format = datetime.ToString("o", CultureInfo.InvariantCulture);
            return format;
        }

        #endregion
    }
}
