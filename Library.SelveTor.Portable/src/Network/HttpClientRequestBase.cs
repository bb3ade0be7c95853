/*
 * Runs the shared life cycle of a text-based HTTP call: network check, optional token refresh,
 * sending under a timeout, debug logging, and dispatch of the result to subclass hooks.
 * StartRequest signals the start. GetData then decides whether the access token must be refreshed
 * before StartServiceRequest creates a fresh cancellation source and races StartService against
 * the timeout. StartService calls the subclass's CreateHttpResponseMessage, logs the request, and
 * sends 200 and 204 bodies to GetResponseStringOK and other statuses, except 401, to
 * GetResponseStatusCodeFailed. Subclasses must fill requestBody and url before StartRequest, since
 * the send happens later in this chain.
 */
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Torvarel;
using Microsoft.AppCenter.Analytics;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network
{
    public abstract class HttpClientRequestBase<T> : HttpClientRequest.Base.HttpBase<T> where T : new()
    {
        /// <summary>
        /// When false, StartService does not call FinishedNetwork after the send. The no-network
        /// and expired-token paths call it regardless.
        /// </summary>
        private bool finishNetwork;

        protected abstract Task<HttpResponseMessage> CreateHttpResponseMessage();

        protected abstract void GetResponseStringOK(string responseString);

        protected abstract void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString);

        protected HttpClientRequestBase(NetworkError generalError, INetworkAndHttpClient<T> iNetworkAndHttpClient, HttpHelperModel httpHelperModel = null) : base(generalError, iNetworkAndHttpClient, httpHelperModel) { }

        /// <summary>
        /// Being async void, this returns before the network work finishes, and results arrive only
        /// through the callback interface.
        /// </summary>
        protected async void StartRequest(bool finishNetwork = true)
        {
            this.finishNetwork = finishNetwork;
            iNetworkAndHttpClient.StartedNetwork();
            if (await iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork())
            {
                GetData();
            }
            else
            {
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet);
                iNetworkAndHttpClient.FinishedNetwork();
            }
        }

        private async void GetData()
        {
            // A refresh is considered only for logged-in-area calls whose stored access token is
            // no longer valid. Calls without a helper model go straight to the send.
            if (httpHelperModel != null
                && httpHelperModel.IsInsideLoggedInArea
                && !TokenHelper.IsAccessTokenValid(httpHelperModel.AccessToken, httpHelperModel.AccessTokenDateTime))
            {
                if (TokenHelper.ShouldRefreshAccessToken(
                       httpHelperModel.RefreshToken,
                       httpHelperModel.LoginDateTime,
                       httpHelperModel.HasTickedKeepMeLoggedIn))
                {
                    // If the refresh reports false, this method makes no further callback of its
                    // own, including FinishedNetwork.
                    if (await RefreshAccessToken())
                        StartServiceRequest();
                }
                else
                {
                    // When the refresh token cannot be used, the caller is told the session
                    // expired and the busy state ends without any send.
                    iNetworkAndHttpClient.TokenExpired();
                    iNetworkAndHttpClient.FinishedNetwork();
                }
            }
            else
            {
                StartServiceRequest();
            }
        }

        private async void StartServiceRequest()
        {
            httpClient = iNetworkAndHttpClient?.GetHttpClient();
            // A new source per request means a cancel from an earlier timeout cannot affect this
            // send.
            cancellationTokenSource = new System.Threading.CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            cancellationToken.ThrowIfCancellationRequested();
            Task<bool> response = StartService();
            // If the delay completes first, the source is cancelled. The token was given to
            // SendAsync, so the pending send ends in OperationCanceledException, which
            // StartService reports as weak internet.
            if (await Task.WhenAny(response, Task.Delay(asyncNetworkTimeout, cancellationToken)) != response)
            {
                PrintDebug("Timeout", "Cancellation Token has expired");
                cancellationTokenSource.Cancel();
            }
        }

        private async Task<bool> StartService()
        {
            bool successfulService = false;
            try
            {
                // Reset before CreateHttpResponseMessage adds to it, because Dictionary.Add would
                // throw on keys left from an earlier send.
                headers = new System.Collections.Generic.Dictionary<string, string>();
                HttpResponseMessage response = await CreateHttpResponseMessage();
                PrintDebug("Start Service", response.RequestMessage.RequestUri.ToString());
                PrintDebug("Method Type", response.RequestMessage.Method.ToString());
                PrintDebug("Body", requestBody);
                foreach (System.Collections.Generic.KeyValuePair<string, string> header in headers)
                {
                    // Masks the value stored under the token type key, so the access token never
                    // reaches the debug log.
                    string headerValue = header.Key == httpHelperModel?.TokenType ? "***" : header.Value;
                    PrintDebug("Header", header.Key + ":" + headerValue);
                }
                PrintDebug("Status Name", response.StatusCode.ToString());
                PrintDebug("Status Code", ((int)response.StatusCode).ToString());
                switch ((HttpStatusCodeType)response.StatusCode)
                {
                    case HttpStatusCodeType.OK_200:
                    case HttpStatusCodeType.NoContent_204:
                        successfulService = true;
                        // The cookie step runs before the body is read and before the subclass
                        // hook.
                        GettingCookieForRedeliveryPostOffice(response);
                        string successContent = await response.Content.ReadAsStringAsync();
                        PrintDebug("Response", successContent);
                        GetResponseStringOK(successContent);
                        break;
                    // A 401 skips GetResponseStatusCodeFailed, so subclass error parsing never
                    // sees that body.
                    case HttpStatusCodeType.AuthorisationFailure_401:
                        iNetworkAndHttpClient.UnauthorisedRequest();
                        FailedResponseFormMosaicRequest(HttpStatusCodeType.AuthorisationFailure_401);
                        break;
                    default:
                        // If the subclass hook throws, for example on a body that is not JSON, the
                        // catch below reports a generic failure and
                        // FailedResponseFormMosaicRequest is not reached.
                        string errorContent = await response?.Content?.ReadAsStringAsync();
                        PrintDebug("Response", errorContent);
                        GetResponseStatusCodeFailed((HttpStatusCodeType)response.StatusCode, errorContent);
                        FailedResponseFormMosaicRequest((HttpStatusCodeType)response.StatusCode);
                        var uri = response?.RequestMessage?.RequestUri?.ToString();
                        if(uri == ApiUrls.RegistrationUrl.GetUrl())
                        {
                            Analytics.TrackEvent($"Regis 2 - Access Denied {DateTime.Now.Hour}");                            
                        }
                        break;
                }
            }
            catch (OperationCanceledException)
            {
                // Only a cancel from this request's own timeout counts as weak internet. Any other
                // cancellation is reported as a generic failure.
                if (cancellationToken.IsCancellationRequested)
                {
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorWeakInternet);
                }
                else
                {
                    FailedInterfaceSomethingWentWrong();
                }
            }
            catch (Exception e)
            {
                if (NetworkRequestHelper.NetworkNoConnectionError(e))
                {
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorConnectionFailure);
                }
                else
                {
                    FailedInterfaceSomethingWentWrong();
                }
            }
            finally
            {
                // Runs after success, failure or exception, unless StartRequest was called with
                // finishNetwork false.
                if (finishNetwork)
                {
                    iNetworkAndHttpClient.FinishedNetwork();
                }
            }
            return successfulService;
        }
    }
}
