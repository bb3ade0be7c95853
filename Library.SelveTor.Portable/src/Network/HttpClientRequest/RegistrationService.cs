/*
 * Calls the registration endpoints to create a user, verify an email token and complete
 * registration, each with its own 25-second timeout and wrapped in UpdateWhenCompleted. No bearer
 * token is needed, so no refresh happens before these calls, and error bodies are mapped by
 * RegistrationApiErrorMapper.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class RegistrationService : HttpClientWrapper
    {
        public RegistrationService(HttpClient httpClient,
                            HttpHelperModel helperModel) : base(httpClient, helperModel)
        {
        }

        public Task<ApiResponse<RegistrationResponse>> CreateUserAsync(NewUserRequestBody userDetailsRequestBody)
        {
            var apiCancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            return this.UpdateWhenCompleted(
            this.PostAsync<NewUserRequestBody, RegistrationResponse>(
                    UserUrl.CreateNewUser(), apiCancellationToken.Token, userDetailsRequestBody));
        }

        public Task<ApiResponse<RegistrationResponse>> VerifyEmailAsync(string emailVerificationToken)
        {
            var apiCancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            // The verification token is carried only in the URL built by UserUrl.VerifyEmail; the
            // bodyless PutAsync sends empty JSON content.
            return this.UpdateWhenCompleted(
            this.PutAsync<RegistrationResponse>(
                    UserUrl.VerifyEmail(emailVerificationToken), apiCancellationToken.Token));
        }

        public Task<ApiResponse<RegistrationResponse>> CompleteRegistrationAsync(CompleteRegistrationRequestBody completeRegistrationModel)
        {
            var apiCancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            return this.UpdateWhenCompleted(
            this.PostAsync<CompleteRegistrationRequestBody, RegistrationResponse>(
                    UserUrl.CompleteRegistration(), apiCancellationToken.Token, completeRegistrationModel));
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new RegistrationApiErrorMapper();
        }
        
        /// <summary>
        /// Only the domain header is added; unlike MyAccountService there is no Origin header.
        /// </summary>
        public override Dictionary<string, string> SetHeaders()
        {
            var headers = new Dictionary<string, string>();
            headers.Add("X-RMG-Domain", "RMAPP");
            
            return headers;
        }
        
        /// <summary>
        /// Registration requests run without an access token, so a 401 goes straight to the base
        /// hook, which throws UnauthorisedException.
        /// </summary>
        public override bool RequiresAuthToken()
        {
            return false;
        }
    }
}
