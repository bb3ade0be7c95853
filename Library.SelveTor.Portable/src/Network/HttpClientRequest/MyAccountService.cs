/*
 * Each public method stores its target URL in the url field, builds a per-call cancellation token
 * and passes the base GetAsync, PutAsync or DeleteAsync task through UpdateWhenCompleted. Requests
 * go through the base pipeline with a bearer token, so an expired token is refreshed first, and
 * every request carries the two fixed headers from SetHeaders. Errors are mapped by
 * MyAccountApiErrorMapper, and a 401 ends in UnauthorisedException except in the two cases
 * HandleUnauthorisedResponse lets through.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Authenticated profile, address, delivery preference, password and account-deletion calls. Each call gets a fresh
    /// timeout of networkTimeoutInSecs, which defaults to 30.
    /// </summary>
    public class MyAccountService : HttpClientWrapper
    {
        /// <summary>
        /// Overwritten by every call and read right away when that call's request is built; it
        /// holds only the most recent URL.
        /// </summary>
        string url;
        private int networkTimeoutInSecs;

        public MyAccountService(HttpClient httpClient, HttpHelperModel helperModel,int networkTimeoutInSecs = 30) : base(httpClient, helperModel)
        {
            this.networkTimeoutInSecs = networkTimeoutInSecs;
        }

        /// <summary>
        /// The timeout clock starts when the source is created, before the reachability check and
        /// any token refresh, so time spent on those counts against the same networkTimeoutInSecs;
        /// on expiry the base class returns a generic fail result.
        /// </summary>
        public Task<ApiResponse<UserDetailsResponseModel>> GetUserDetailsAsync()
        {
            this.url = MyAccountUrl.GetUserDetails();
            return this.UpdateWhenCompleted(
                this.GetAsync<UserDetailsResponseModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token));
        }
        
        public Task<ApiResponse<List<UserAddressModel>>> GetAddressesAsync()
        {
            this.url = MyAccountUrl.GetAddresses();
            return this.UpdateWhenCompleted(
                this.GetAsync<List<UserAddressModel>>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token));
        }

        public Task<ApiResponse<UserDetailsResponseModel>> UpdatePersonalDetailsAsync(UpdateNameRequestModel requestModel)
        {
            this.url = MyAccountUrl.UpdateUserName();
            return this.UpdateWhenCompleted(
                this.PutAsync<UpdateNameRequestModel, UserDetailsResponseModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token,requestModel));
        }

        public Task<ApiResponse<UpdatePhoneNumberResponseModel>> UpdatePhoneNumberAsync(UpdatePhoneNumberRequestModel requestModel)
        {
            this.url = MyAccountUrl.UpdatePhoneNumbers();
            return this.UpdateWhenCompleted(
                this.PutAsync<UpdatePhoneNumberRequestModel, UpdatePhoneNumberResponseModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token,requestModel));
        }

        /// <summary>
        /// A 401 with error code E1396 on this PUT comes back as a fail result rather than an
        /// exception; see HandleUnauthorisedResponse.
        /// </summary>
        public Task<ApiResponse<DeleteAccountAndChangePasswordResponseModel>> ChangePasswordAsync(ChangePasswordRequestModel requestModel)
        {
            this.url = MyAccountUrl.ChangePassword();
            return this.UpdateWhenCompleted(
                this.PutAsync<ChangePasswordRequestModel, DeleteAccountAndChangePasswordResponseModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token,requestModel));
        }

        /// <summary>
        /// For addressID 42 the URL becomes the addresses URL followed by /42, and the address
        /// model is the PUT body.
        /// </summary>
        public Task<ApiResponse<UpdateAddressResponseModel>> UpdateAddressAsync(UserAddressModel requestModel, int addressID)
        {
            this.url = $"{MyAccountUrl.GetAddresses()}/{addressID}";
            return this.UpdateWhenCompleted(
                this.PutAsync<UserAddressModel, UpdateAddressResponseModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token,requestModel));
        }

        /// <summary>
        /// The request model goes as a DELETE body; a 401 with error code E1396 here is returned as
        /// a fail result instead of throwing.
        /// </summary>
        public Task<ApiResponse<DeleteAccountAndChangePasswordResponseModel>> DeleteAccountAsync(DeleteAccountRequestModel requestModel)
        {
            this.url = MyAccountUrl.DeleteAccount();
            return this.UpdateWhenCompleted(
                this.DeleteAsync<DeleteAccountRequestModel, DeleteAccountAndChangePasswordResponseModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token,requestModel));
        }

        /// <summary>
        /// The preferences the account has set; an account that has set none gets error code
        /// DeliveryPreferenceHelper.PreferenceNotSetErrorCode.
        /// </summary>
        public Task<ApiResponse<DeliveryPreferenceTopModel>> GetDeliveryPreferencesAsync()
        {
            this.url = MyAccountUrl.DeliveryPreferencesUrl();
            return this.UpdateWhenCompleted(
                this.GetAsync<DeliveryPreferenceTopModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token));
        }

        /// <summary>
        /// Sets a preference, or changes the one of the same type and subtype; the answer is the
        /// preference as kept, with its id and consent date.
        /// </summary>
        public Task<ApiResponse<DeliveryPreferenceModel>> SetDeliveryPreferenceAsync(DeliveryPreferenceModel requestModel)
        {
            this.url = MyAccountUrl.DeliveryPreferenceUrl();
            return this.UpdateWhenCompleted(
                this.PutAsync<DeliveryPreferenceModel, DeliveryPreferenceModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token, requestModel));
        }

        /// <summary>
        /// Deletes a preference by its id; the answer is the preferences left.
        /// </summary>
        public Task<ApiResponse<DeliveryPreferenceTopModel>> DeleteDeliveryPreferenceAsync(string id)
        {
            // Uses the bodyless DeleteAsync, so the id travels only in the URL.
            this.url = MyAccountUrl.DeleteDeliveryPreferenceUrl(id);
            return this.UpdateWhenCompleted(
                this.DeleteAsync<DeliveryPreferenceTopModel>(url, new CancellationTokenSource(TimeSpan.FromSeconds(networkTimeoutInSecs)).Token));
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new MyAccountApiErrorMapper();
        }
        
        /// <summary>
        /// Sent on every request of this service, after the bearer and client-key headers.
        /// </summary>
        public override Dictionary<string, string> SetHeaders()
        {
            var headers = new Dictionary<string, string>();
            headers.Add("X-RMG-Domain", "RMAPP");
            headers.Add("Origin", "consumermobile.example");
            
            return headers;
        }

        /// <summary>
        /// Reached only for 401 responses with a parsed error body. Returning lets the base class
        /// map the error into a fail result; throwing ends the call with UnauthorisedException.
        /// </summary>
        public override void HandleUnauthorisedResponse(HttpMethod requestMethod, string requestUrl,string errorStatusCode)
        {
            // First exemption: a DELETE to the delete-account URL with code E1396; the URL is
            // compared against the request URI string ignoring case.
            if (requestMethod == HttpMethod.Delete && 
                requestUrl != null && 
                requestUrl.Equals(MyAccountUrl.DeleteAccount(), StringComparison.OrdinalIgnoreCase) &&
                errorStatusCode != null && 
                errorStatusCode.Equals("E1396",StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Second exemption: a PUT to the change-password URL with the same code.
            if (requestMethod == HttpMethod.Put && 
                requestUrl != null && 
                requestUrl.Equals(MyAccountUrl.ChangePassword(), StringComparison.OrdinalIgnoreCase) &&
                errorStatusCode != null && 
                errorStatusCode.Equals("E1396",StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Any other 401 on this service, including E1396 on other endpoints, throws.
            throw new UnauthorisedException();
        }
    }
}
