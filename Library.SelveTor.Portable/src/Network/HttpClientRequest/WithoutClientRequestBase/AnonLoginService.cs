/*
 * Posts a body built from a device id to LoginUrl.GetLoginUrl() through the HttpClientWrapper base
 * and returns the parsed ApiResponse of AnonLoginResultModel. RequiresAuthToken returns false so
 * no token is required, and each GetApiErrorMapper call returns a new AnonLoginApiErrorMapper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase
{
    public class AnonLoginService : HttpClientWrapper
    {
        public AnonLoginService(HttpClient httpClient, HttpHelperModel helperModel) : base (httpClient, helperModel, 300) { }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new AnonLoginApiErrorMapper();
        }

        public override bool RequiresAuthToken()
        {
            return false;
        }

        public Task<ApiResponse<AnonLoginResultModel>> StartRequest_GetTokenAsync<T>(string deviceId) where T : AnonLoginBaseModel
        {
            // T must have a public constructor taking one string. The where clause checks only the
            // base type, so a missing constructor makes Activator.CreateInstance throw at runtime.
            var bodyModel = (T)Activator.CreateInstance(typeof(T), new object[] { deviceId });
            // The token cancels 25 seconds after this call and covers the whole PostAsync,
            // separately from the 300 passed to the base constructor.
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            return UpdateWhenCompleted<ApiResponse<AnonLoginResultModel>>(PostAsync<object, AnonLoginResultModel>(LoginUrl.GetLoginUrl(), cancellationTokenSource.Token, bodyModel));
        }
    }
}
