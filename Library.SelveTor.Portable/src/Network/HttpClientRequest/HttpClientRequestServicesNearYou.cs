/*
 * Looks up office locations near a postcode and coordinates with a GET that carries no
 * authorization header, then passes the results through ServicesNearYouHelper before the callback
 * gets them. StartServicesNearYou rounds the coordinates, builds the url and starts the base
 * request. The success path parses a JSON array of locations. The failure path keeps the real
 * status code and adds the first error code from the error body.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
	public class HttpClientRequestServicesNearYou : HttpClientRequestBase<ServicesNearYouModel>
    {
        public HttpClientRequestServicesNearYou(INetworkAndHttpClient<ServicesNearYouModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetHttpCodeErrorMessageServicesNearYou(null), iNetworkAndHttpClient, httpHelperModel)
        {
		}

		public void StartServicesNearYou(string postcode, double lat, double lng)
		{
			// Format the lat and long to 7 decimal places, anything more simply fails
			lat = double.Parse(string.Format("{0:0.0000000}", lat));
			lng = double.Parse(string.Format("{0:0.0000000}", lng));

			url = ServicesNearYouUrl.GetUrl(postcode, lat, lng);
			StartRequest(true);
		}

		protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
		{
			var message = new HttpRequestMessage
			{
				Method = HttpMethod.Get,
				RequestUri = new Uri(url)
			};
			message.Headers.Add(accept, applicationJson);
			headers.Add(accept, applicationJson);

			message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
			headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

			return httpClient.SendAsync(message, cancellationToken);
		}

		protected override void GetResponseStringOK(string responseString)
		{
            try
            {
                // NullValueHandling.Ignore leaves a property at its default when the JSON holds
                // null for it.
                var locations = JsonConvert.DeserializeObject<List<OfficeLocation>>(responseString, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                var data = new ServicesNearYouModel
                {
                    OfficeLocations = locations
                };

                // The helper's returned model replaces data, so Success receives the processed
                // result rather than the raw list.
                data = ServicesNearYouHelper.SortAndRemoveUnwantedLocationsUpTo10Results(data);

                iNetworkAndHttpClient.Success(data);
            }
            catch (Exception)
            {
                // Don't know if it was a bad request or success but the response JSON was corrupt
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
		}





		protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
		{
			var errorResponse = JsonConvert.DeserializeObject<ServicesNearYouErrorModel>(responseString);

            // Only the first error's code is used. With no error entries, the status code alone
            // chooses the message.
            if (errorResponse != null && errorResponse.Errors.Count > 0)
			{
				ReturnFailedNetworkByErrorCode(httpStatusCode, errorResponse.Errors[0].Code);
			}
			else
			{
				ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
			}
		}


		private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
		{
			// Uses the services-near-you message lookup, which is a different lookup from the
			// send-an-item requests.
			var failed = NetworkRequestHelper.GetHttpCodeErrorMessageServicesNearYou(httpStatusCode, errorCode);
			iNetworkAndHttpClient.FailedNetwork(failed);
		}
	}
}
