using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase
{
    /// <summary>
    /// Posts the refresh token and device id to get a new access token for a request that found
    /// its token expired. Refreshes run one at a time under RefreshTokenLockManager's lock.
    /// </summary>
    public class HttpClientRefreshAccessToken<T>
    {
        private readonly string clientIdKey = "x-ibm-client-id";
        private readonly string applicationJson = "application/json";
        /// <summary>
        /// Network timeout in milliseconds: 25000 is 25 seconds.
        /// </summary>
        private readonly int asyncNetworkTimeout = 25000;

        private readonly INetworkAndHttpClient<T> iNetworkAndHttpClient;
        private readonly HttpHelperModel httpHelperModel;
        private readonly bool notifyTokenRefreshed;
        private readonly Action<RefreshTokenResultModel> tokenRefreshed;

        /// <summary>
        /// tokenRefreshed receives the new tokens. With notifyTokenRefreshed the listener's
        /// TokenRefreshed is called as well, so it can store them.
        /// </summary>
        public HttpClientRefreshAccessToken(INetworkAndHttpClient<T> iNetworkAndHttpClient, HttpHelperModel httpHelperModel, bool notifyTokenRefreshed, Action<RefreshTokenResultModel> tokenRefreshed)
        {
            this.iNetworkAndHttpClient = iNetworkAndHttpClient;
            this.httpHelperModel = httpHelperModel;
            this.notifyTokenRefreshed = notifyTokenRefreshed;
            this.tokenRefreshed = tokenRefreshed;
        }

        /// <summary>
        /// True once the new tokens have been handed on. A refused refresh tells the listener the
        /// token expired; any other failure reports the general error. Both then finish the
        /// network activity, because the request that asked for the refresh is not sent.
        /// </summary>
        public async Task<bool> StartRequestRefreshToken()
        {
            if (httpHelperModel == null || !await RefreshTokenLockManager.CanGetLock())
            {
                FailedRefresh(null);
                return false;
            }

            try
            {
                var body = JsonHelper.Serialize(new RefreshTokenBodyModel(httpHelperModel.RefreshToken, httpHelperModel.DeviceId));
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(LoginUrl.GetLoginUrl()),
                    Content = new StringContent(body, Encoding.UTF8, applicationJson)
                };

                // Only the refresh-specific client id is sent.
                request.Headers.Add(clientIdKey, httpHelperModel.RefreshAccessTokenXIbmClientId);

                var httpClient = iNetworkAndHttpClient.GetHttpClient();
                var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(asyncNetworkTimeout));

                using var response = await httpClient.SendAsync(request, cancellationTokenSource.Token);
                var responseString = await response.Content.ReadAsStringAsync();

                if (!response.IsSuccessStatusCode)
                {
                    FailedRefresh(response);
                    return false;
                }

                var model = JsonHelper.Deserialize<RefreshTokenResultModel>(responseString);
                if (model == null)
                {
                    FailedRefresh(null);
                    return false;
                }

                tokenRefreshed?.Invoke(model);

                if (notifyTokenRefreshed)
                {
                    iNetworkAndHttpClient.TokenRefreshed(model);
                }

                return true;
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), ex, nameof(StartRequestRefreshToken));
                FailedRefresh(null);
                return false;
            }
            finally
            {
                RefreshTokenLockManager.ReleaseLock();
            }
        }

        /// <summary>
        /// A response means the server refused the refresh token, so the user has to sign in
        /// again; without one the refresh could not be made.
        /// </summary>
        private void FailedRefresh(HttpResponseMessage response)
        {
            if (response != null)
            {
                iNetworkAndHttpClient.TokenExpired();
            }
            else
            {
                iNetworkAndHttpClient.FailedNetwork(new NetworkError(null, StringResource.error_general));
            }

            iNetworkAndHttpClient.FinishedNetwork();
        }
    }
}
