/*
 * Runs the same request life cycle as the text-based base class, but hands a successful body to
 * the subclass as raw bytes. StartRequest checks connectivity, and GetData refreshes the access
 * token when a logged-in call holds an invalid one. StartServiceRequest then races StartService
 * against the timeout with a fresh cancellation source. StartService asks the subclass to build
 * and send the request, logs it, and routes 200 and 204 replies to GetResponseBinaryOK and other
 * statuses, except 401, to GetResponseStatusCodeFailed as text. Unlike the text version, it always
 * ends the send with FinishedNetwork, has no cookie step, and records an analytics event on each
 * failure path.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Torvarel;
using Microsoft.AppCenter.Analytics;

namespace Library.SelveTor.Portable.Network
{
    public abstract class HttpClientRequestBinaryBase<T> : HttpClientRequest.Base.HttpBase<T> where T : new()
    {
        protected abstract Task<HttpResponseMessage> CreateHttpResponseMessage();
        protected abstract void GetResponseBinaryOK(byte[] binaryData);

        protected abstract void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString);

        protected HttpClientRequestBinaryBase(NetworkError generalError, INetworkAndHttpClient<T> iNetworkAndHttpClient, HttpHelperModel httpHelperModel = null) : base(generalError, iNetworkAndHttpClient, httpHelperModel) { }

        /// <summary>
        /// Being async void, this cannot be awaited by the caller, and outcomes are reported only
        /// through the callback interface.
        /// </summary>
        protected async void StartRequest()
        {
            iNetworkAndHttpClient.StartedNetwork();
            if (await iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork())
            {
                GetData();
            }
            else
            {
                Analytics.TrackEvent($"failed Network detected");
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet);
                iNetworkAndHttpClient.FinishedNetwork();
            }
        }

        private async void GetData()
        {
            // Calls with no helper model, or outside the logged-in area, skip every token check.
            if (httpHelperModel != null
                && httpHelperModel.IsInsideLoggedInArea
                && !TokenHelper.IsAccessTokenValid(httpHelperModel.AccessToken, httpHelperModel.AccessTokenDateTime))
            {
                if (TokenHelper.ShouldRefreshAccessToken(
                    httpHelperModel.RefreshToken,
                    httpHelperModel.LoginDateTime,
                    httpHelperModel.HasTickedKeepMeLoggedIn))
                {
                    // A false result ends this path here without a FinishedNetwork call from this
                    // method.
                    if (await RefreshAccessToken())
                        StartServiceRequest();
                }
                else
                {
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
            // Each send gets its own source, so a cancel from an earlier timeout does not carry
            // over.
            cancellationTokenSource = new System.Threading.CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            cancellationToken.ThrowIfCancellationRequested();
            Task<bool> response = StartService();
            // If the delay wins, cancelling the source aborts the SendAsync that was given the
            // token, and StartService then reports weak internet.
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
                // Cleared before CreateHttpResponseMessage refills it, so a repeat send does not
                // hit duplicate keys.
                headers = new System.Collections.Generic.Dictionary<string, string>();
                HttpResponseMessage response = await CreateHttpResponseMessage();
                PrintDebug("Start Service", response.RequestMessage.RequestUri.ToString());
                PrintDebug("Method Type", response.RequestMessage.Method.ToString());
                PrintDebug("Body", requestBody);
                foreach (var header in headers)
                {
                    // The value under the token type key is printed as "***".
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
                        // A 204 normally carries no body, in which case the subclass receives an
                        // empty array.
                        byte[] successContent = await response.Content.ReadAsByteArrayAsync();
                        // Logs the bytes as hyphenated hex; for example, bytes 0x1A and 0xFF
                        // become "1A-FF".
                        PrintDebug("Response", BitConverter.ToString(successContent));
                        GetResponseBinaryOK(successContent);
                        break;
                    // For a 401 the body is not read and the subclass failure hook is not called.
                    case HttpStatusCodeType.AuthorisationFailure_401:
                        iNetworkAndHttpClient.UnauthorisedRequest();
                        FailedResponseFormMosaicRequest(HttpStatusCodeType.AuthorisationFailure_401);
                        break;
                    default:
                        // Error bodies are read as text even here, because the failure hook takes
                        // a string.
                        string errorContent = await response?.Content?.ReadAsStringAsync();
                        PrintDebug("Response", errorContent);
                        GetResponseStatusCodeFailed((HttpStatusCodeType)response.StatusCode, errorContent);
                        FailedResponseFormMosaicRequest((HttpStatusCodeType)response.StatusCode);
                        break;
                }
            }
            catch (OperationCanceledException)
            {
                // Separates this request's own timeout, shown as weak internet, from any other
                // cancellation, shown as a generic failure.
                if (cancellationToken.IsCancellationRequested)
                {
                    Analytics.TrackEvent($"Cancelled from Timeout");
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorWeakInternet);
                }
                else
                {
                    Analytics.TrackEvent($"OperationCanceledException - Something went Wrong Timeout");
                    FailedInterfaceSomethingWentWrong();
                }
            }
            catch (Exception e)
            {
                if (NetworkRequestHelper.NetworkNoConnectionError(e))
                {
                    Analytics.TrackEvent($"Network Connection Error");
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorConnectionFailure);
                }
                else
                {
                    Analytics.TrackEvent($"Exception - Network Connection Error");
                    FailedInterfaceSomethingWentWrong();
                }
            }
            finally
            {
                // Runs on every outcome of the send, including exceptions.
                iNetworkAndHttpClient.FinishedNetwork();
            }
            return successfulService;
        }
    }
}
