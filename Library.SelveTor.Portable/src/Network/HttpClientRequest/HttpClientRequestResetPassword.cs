/*
 * Requests a password-reset email. StartRequestResetPassword stores the address in a
 * ResetPasswordModel, builds the form fields and starts the inherited request.
 * CreateHttpResponseMessage then posts them URL-encoded to the URL fixed in the constructor. A
 * reply containing the request-sent phrase reports success with the stored model; any other reply,
 * or a failed status, reports the reset page's general error.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
	public class HttpClientRequestResetPassword : HttpClientRequestBase<ResetPasswordModel>
	{
		private ResetPasswordModel resetPasswordModel;
		private Dictionary<string, string> body = new Dictionary<string, string>();

		public HttpClientRequestResetPassword(
			INetworkAndHttpClient<ResetPasswordModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) :
			base(TorvarelViewType.ResetPassword.ErrorGeneral, iNetworkAndHttpClient, httpHelperModel)
		{
			url = ResetPasswordUrl.GetUrl();
		}

		public void StartRequestResetPassword(string email)
		{
			resetPasswordModel = new ResetPasswordModel
			{
				EmailAddress = email
			};

			// Unlike registration, no token is scraped here; form_build_id is sent as an empty
			// value.
			body = new Dictionary<string, string> {
				{"email", email},
				{"op", "Continue - Request New Password"},
				{"form_id", "rml_password_maintenance_request_form"},
				{"form_build_id", string.Empty}
			};

			StartRequest(true);
		}

		protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
		{
			var message = new HttpRequestMessage
			{
				Method = HttpMethod.Post,
				RequestUri = new Uri(url),
				Content = new FormUrlEncodedContent(body)
			};
			return httpClient.SendAsync(message, cancellationToken);
		}

		protected override void GetResponseStringOK(string responseString)
		{
			// Success is read from the page text only; an empty or differently worded page counts
			// as failure.
			if (!string.IsNullOrWhiteSpace(responseString) && responseString.Contains("New password request email sent"))
			{
				iNetworkAndHttpClient.Success(resetPasswordModel);
			}
			else
			{
				GetResponseStatusCodeFailed(HttpStatusCodeType.NoStatus, string.Empty);
			}
		}

		protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
		{
			iNetworkAndHttpClient.FailedNetwork(TorvarelViewType.ResetPassword.ErrorGeneral);
		}
	}
}
