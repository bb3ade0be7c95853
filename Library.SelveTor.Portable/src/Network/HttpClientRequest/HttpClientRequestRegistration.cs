/*
 * Drives a two-stage sign-up against a web form. StartRequestFirstLoad scrapes a supplied
 * registration page off the calling thread. It takes the form_build_id token and the title and
 * country options, and hands the titles and countries to the IRegistration listener.
 * StartRequestRegistration then turns a RegistrationModel into form fields, reusing the scraped
 * token and mapping the chosen title through the scraped options, and starts the inherited
 * request. CreateHttpResponseMessage posts those fields as a URL-encoded form, and the reply text
 * decides between success, already-registered and a general error. The first stage must run before
 * the second, because the scraped fields start out null.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.SiteScraper.Builder;
using Library.SelveTor.Portable.Torvarel;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
	public class HttpClientRequestRegistration : HttpClientRequestBase<RegistrationModel>
	{
		/// <summary>
		/// Hidden token scraped from the page; it is echoed back unchanged in the registration
		/// post.
		/// </summary>
		private string _formBuildId;
		private readonly IRegistration _iRegistration;
		private RegistrationModel _registrationModel;
		/// <summary>
		/// Maps title option text to its submitted value, without the placeholder option; filled by
		/// ScrapePage and looked up by StartRequestRegistration.
		/// </summary>
		private Dictionary<string, string> _titlesDictionary;

		private Dictionary<string, string> body = new Dictionary<string, string>();

		public HttpClientRequestRegistration(
			INetworkAndHttpClient<RegistrationModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel, IRegistration iRegistration) :
			base(TorvarelViewType.Signup_1_Name.ErrorGeneral, iNetworkAndHttpClient, httpHelperModel)
		{
			_iRegistration = iRegistration;
		}

		public void UpdateNetworkClientInterface(INetworkAndHttpClient<RegistrationModel> iNetworkAndHttpClient)
		{
			this.iNetworkAndHttpClient = iNetworkAndHttpClient;
		}

		public async void StartRequestFirstLoad(Stream stream)
		{
			iNetworkAndHttpClient?.StartedNetwork();
			if (await iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork())
			{
				// The scrape runs on a thread-pool task and is awaited, so FinishedNetwork fires
				// only after it ends; failures inside it are reported by ScrapePage itself.
				await Task.Run(() => ScrapePage(stream));
			}
			else
			{
				FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet);
			}
			iNetworkAndHttpClient?.FinishedNetwork();
		}

		void ScrapePage(Stream stream)
		{
			try
			{
				var found = new PageScraper().GetPage("Registration", stream);
				if (found != null)
				{
					// Only the first step of the page model is scraped; the three lookups below
					// throw if their key is absent, which the catch turns into the generic
					// failure.
					found.ScrapeStep(found.Model.Steps[0]);
					_formBuildId = found.ScrappedData["form_build_id"];
					_titlesDictionary = found.OptionList["edit-title-of-person"];
					var countriesDictionary = found.OptionList["edit-paf-address-paf-country-name"];
					var countries = new string[countriesDictionary.Count];
					countriesDictionary.Keys.CopyTo(countries, 0);
					// Drops the placeholder option so it is neither offered as a title nor
					// accepted as one later; the country list is passed on as scraped.
					_titlesDictionary.Remove("Select");
					var titles = new string[_titlesDictionary.Count];
					_titlesDictionary.Keys.CopyTo(titles, 0);
					_iRegistration?.PageFirstLoadResult(titles, countries);
				}
				else
				{
					FailedInterfaceSomethingWentWrong();
				}
			}
			catch (Exception)
			{
				FailedInterfaceSomethingWentWrong();
			}
		}

		public void StartRequestRegistration(RegistrationModel registrationModel, Action failureCallback = null)
		{
			try
			{
				_registrationModel = registrationModel;
				// Throws if no page has been scraped yet (null dictionary) or the title is not one
				// of the scraped keys; either case lands in the catch, which logs the message and
				// calls failureCallback instead of sending.
				var titleSelected = _titlesDictionary[registrationModel.Title];
				body = new Dictionary<string, string> {
				//Credentials
				{"title_of_person", titleSelected},
				{"first_name", registrationModel.FirstName},
				{"last_name", registrationModel.LastName},
				{"mail", registrationModel.Email},
				{"confirm_mail", registrationModel.EmailConfirm},
				{"password", registrationModel.Password},
				{"confirm_password", registrationModel.PasswordConfirm},
				{"password_reminder", registrationModel.PasswordReminder},
				//Address
				{"paf_address[paf_element_capture_plus]", ""},
				{"paf_address[paf_flat_name]", registrationModel.FlatName},
				{"paf_address[paf_property_name]", registrationModel.PropertyName},
				{"paf_address[paf_property_number]", registrationModel.PropertyNumber},
				{"paf_address[paf_street]", registrationModel.Street},
				{"paf_address[paf_city]", registrationModel.CityTown},
				{"paf_address[paf_element_postcode]", registrationModel.Postcode},
				{"paf_address[paf_country_name]", registrationModel.Country},
				//Terms
				{"terms_conditions", "1"},
				//Scrapped data
				{"form_build_id", _formBuildId},
				//Hidden
				{"form_id", "user_register"},
				{"account_type", "personal"},
				{"secure", ""},
				{"op", "Register"}
			};
				// Optional phone numbers are sent only when they hold non-blank text; blank ones
				// are left out rather than posted empty.
				if (!string.IsNullOrWhiteSpace(registrationModel.HomePhoneNumber))
				{
					body.Add("home_phone", registrationModel.HomePhoneNumber);
				}
				if (!string.IsNullOrWhiteSpace(registrationModel.MobileNumber))
				{
					body.Add("mobile", registrationModel.MobileNumber);
				}
				// Contact preferences act as checkboxes: a true flag adds its field as "1", and a
				// false one omits the field.
				if (registrationModel.ByPost)
				{
					body.Add("inform_by_post_selvetor", "1");
				}
				if (registrationModel.ByTelephone)
				{
					body.Add("inform_by_telephone_selvetor", "1");
				}
				if (registrationModel.ByEmail)
				{
					body.Add("inform_by_email_selvetor", "1");
				}
				if (registrationModel.ByText)
				{
					body.Add("inform_by_other_selvetor", "1");
				}
				url = RegistrationUrl.GetUrl();
				StartRequest(true);
			}
			catch (Exception ex)
			{
				try
				{
					// Logging is wrapped in its own try so an analytics failure cannot stop
					// failureCallback from running.
					Analytics.TrackEvent("'" + nameof(HttpClientRequestRegistration) + "." + MethodBase.GetCurrentMethod().Name + "' failed: " + ex.Message);
				}
				catch { }
				failureCallback?.Invoke();
			}
		}

		protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
		{
			var message = new HttpRequestMessage
			{
				RequestUri = new Uri(url),
				Method = HttpMethod.Post,
				Content = new FormUrlEncodedContent(body)
			};
			return httpClient.SendAsync(message, cancellationToken);
		}

		protected override void GetResponseStringOK(string responseString)
		{
			// The reply is judged by text in the returned page, not by status code: the thanks
			// phrase means success, the already-registered phrase a specific error, and anything
			// else the general error.
			if (!string.IsNullOrWhiteSpace(responseString) && responseString.Contains("Thanks for registering"))
			{
				iNetworkAndHttpClient?.Success(_registrationModel);
				Analytics.TrackEvent($"Regis 2 - Success {DateTime.Now.Hour}");
			}
			else if (!string.IsNullOrWhiteSpace(responseString) && responseString.Contains("your email address is already registered"))
			{
				iNetworkAndHttpClient?.FailedNetwork(TorvarelViewType.Signup_1_Name.ErrorAlreadyRegistered);
				Analytics.TrackEvent($"Regis 2 - Email Already Registered {DateTime.Now.Hour}");
			}
			else
			{
				// The general error is reported before the page is parsed, so the parsing below
				// affects only the analytics event.
				GetResponseStatusCodeFailed(HttpStatusCodeType.NoStatus, string.Empty);
				if (!string.IsNullOrEmpty(responseString))
				{
					var AppCenterErrorMessage = string.Empty;

					//Parse html
					HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();
					htmlDoc.LoadHtml(responseString);

					//Get error message
					HtmlAgilityPack.HtmlNodeCollection titleNode = htmlDoc.DocumentNode.SelectNodes("//*[contains(@class,'form-error-header')]");
					if (titleNode?.Count > 0)
					{
						// The message is taken from the node right after the first element whose
						// class contains form-error-header.
						HtmlAgilityPack.HtmlNode titleHtml = titleNode[0].NextSibling;
						AppCenterErrorMessage = titleHtml.InnerText;
					}

					if (!string.IsNullOrEmpty(AppCenterErrorMessage))
					{
						// Caps the text at 243 characters; a 300-character message keeps its first
						// 243 before the trim and hour suffix are applied.
						if (AppCenterErrorMessage.Length > 243)
						{
							AppCenterErrorMessage = AppCenterErrorMessage.Substring(0, 243);
						}
						Analytics.TrackEvent($"Regis 2 - {AppCenterErrorMessage.Trim()} {DateTime.Now.Hour}");
					}
				}
			}
		}

		protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
		{
			iNetworkAndHttpClient?.FailedNetwork(TorvarelViewType.Signup_1_Name.ErrorGeneral);
		}
	}
}
