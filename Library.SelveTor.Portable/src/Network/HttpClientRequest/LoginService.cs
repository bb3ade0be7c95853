/*
 * Sends the login request: StartRequestAsync posts the login details to the login URL with a
 * 25-second timeout and wraps the task with the base service's UpdateWhenCompleted.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class LoginService : HttpClientWrapper
    {
        public LoginService(HttpClient httpClient,
                            HttpHelperModel helperModel) : base(httpClient, helperModel)
        {
        }

        public Task<ApiResponse<LoginResultModel>> StartRequestAsync(LoginBodyModel loginDetails)
        {
            var apiCancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            return this.UpdateWhenCompleted(
               this.PostAsync<LoginBodyModel, LoginResultModel>(LoginUrl.GetLoginUrl(), apiCancellationToken.Token, loginDetails));
        }

        /// <summary>
        /// Login needs no bearer token, so none is checked or refreshed; client id and secret
        /// headers still come from the model when set.
        /// </summary>
        public override bool RequiresAuthToken()
        {
            return false;
        }
        
        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new LoginApiErrorMapper();
        }
    }
}
