/*
 * Runs one HTTP request whose successful body is handled as raw bytes, with the subclass supplying
 * the request and handling results through the three abstract methods. A subclass calls
 * StartRequest, which checks connectivity, then GetData, which refreshes an expired access token
 * for logged-in calls when allowed. StartServiceRequest then races StartService against a timeout
 * and cancels the token source if the timeout wins. StartService sorts the response by status code
 * into success, unauthorised or failure handlers, and maps exceptions to no-network, weak-network
 * or general error reports. The inherited httpClient, cancellation source and token are
 * overwritten on each request, so overlapping requests on one instance share them.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using Library.SelveTor.Portable.Application.NavigationMaps;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.Base
{
    public abstract class HttpClientRequestBinaryBase<T> : HttpBase<T> where T : new()
    {
        /// <summary>
        /// Must send the request and return its response. StartService awaits it inside its try, so
        /// an exception or cancellation thrown here is reported through the failure handlers rather
        /// than escaping. Debug details are printed only if the inherited request has been set with
        /// a URI.
        /// </summary>
        protected abstract Task<HttpResponseMessage> CreateHttpResponseMessage();

        /// <summary>
        /// Receives the full body of a 200 or 201 response as read by ReadAsByteArrayAsync. An
        /// exception thrown here is caught in StartService and reported as a connection or general
        /// failure.
        /// </summary>
        protected abstract void GetResponseBinaryOK(byte[] binaryData);

        /// <summary>
        /// Receives the status code and body text of any response other than 200, 201 and 401,
        /// before the base failure handler runs.
        /// </summary>
        protected abstract void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString);

        protected HttpClientRequestBinaryBase(
            NetworkError generalError,
            INetworkAndHttpClient<T> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel = null)
            : base(
                generalError,
                iNetworkAndHttpClient,
                httpHelperModel)
        {}

        /// <summary>
        /// Entry point for subclasses. It is async void, so callers cannot await it. StartedNetwork
        /// is called first so the UI can show progress; FinishedNetwork is called on the no-network
        /// branch here, in StartService's finally block, or in GetData's expired-token branch.
        /// </summary>
        protected async void StartRequest()
        {
            // let iNetworkAndHttpClient suggest to the UI we are making a request (so it can show a globalview or a Refresh etc...)
            iNetworkAndHttpClient.StartedNetwork();

            // With no active network the request is never built, and the no-internet error is
            // shown instead.
            if (await iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork())
            {
                GetData();
            }
            else
            {
                // Tell the gateway something has gone wrong, and go back to the base GetData method
                Analytics.TrackEvent("failed Network detected");
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet, AnonTokenType.None);

                // This is probably not needed anymore - But leaving it for safety
                iNetworkAndHttpClient.FinishedNetwork();
            }
        }

        /// <summary>
        /// Decides whether the access token must be refreshed before sending. Only calls whose
        /// helper model is flagged as inside the logged-in area and whose token is no longer valid
        /// are checked; anything else goes straight to the request.
        /// </summary>
        private async void GetData()
        {
            if (httpHelperModel != null
                && httpHelperModel.IsInsideLoggedInArea
                && !TokenHelper.IsAccessTokenValid(httpHelperModel.AccessToken, httpHelperModel.AccessTokenDateTime, httpHelperModel.AccessTokenExpiresIn)) // access token is over date with
            {
                // Refreshes only when TokenHelper says the refresh token, login time and
                // keep-me-logged-in choice allow it; otherwise the session is reported as expired
                // and no request is sent.
                if (TokenHelper.ShouldRefreshAccessToken(httpHelperModel.RefreshToken, httpHelperModel.LoginDateTime, httpHelperModel.HasTickedKeepMeLoggedIn))
                {
                    bool success = await RefreshAccessToken();
                    if (success)
                    {
                        // Only a successful refresh leads to the request; when the refresh fails,
                        // no request is sent from here.
                        StartServiceRequest();
                    }
                }
                else
                {
                    // Umm problem no refresh token
                    iNetworkAndHttpClient.TokenExpired();
                    iNetworkAndHttpClient.FinishedNetwork();
                }
            }
            else
            {
                // Must be a pre login api call or we have a valid token
                StartServiceRequest();
            }
        }

        /// <summary>
        /// Sets up a fresh cancellation source for each request and races StartService against a
        /// delay of asyncNetworkTimeout. The delay uses the same token, so one cancel ends both.
        /// </summary>
        private async void StartServiceRequest()
        {
            httpClient = iNetworkAndHttpClient?.GetHttpClient();
            cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            cancellationToken.ThrowIfCancellationRequested();

            // pass the server request into a Task
            Task<bool> response = StartService();

            // if we first task to finish is the time out is our cancellation task then we've timed out.
            if (await Task.WhenAny(response, Task.Delay(asyncNetworkTimeout, cancellationToken)) != response)
            {
                // Reached when the delay finishes first, for example with a 30 s timeout and no
                // response after 30 s. The cancel below marks cancellationToken as cancelled, so
                // an OperationCanceledException caught later in StartService is reported as weak
                // internet. StartService keeps running, and its finally block still calls
                // FinishedNetwork.
                PrintDebug("Timeout", "Cancellation Token has expired");

                // Lets tell the http request we're taking too long!
                cancellationTokenSource.Cancel();
            }
        }

        // ---------------------------------------
        // START SERVICE
        // ---------------------------------------
        private async Task<bool> StartService()
        {
            // Set only on a 200 or 201 response; StartServiceRequest compares only which task
            // finished, not this value.
            bool successfulService = false;

            try
            {
                // The request is sent before any debug output, so the logged details describe the
                // request the subclass has just made.
                var response = await CreateHttpResponseMessage();

                // printing some debugging messages, when a request with a URI has been recorded
                if (request?.RequestUri != null)
                {
                    // Logged only when the subclass has set the inherited request with a URI.
                    PrintDebug("Start Service", request.RequestUri.ToString());
                    PrintDebug("Method Type", request.Method.ToString());
                    PrintDebug("Body", body);
                    foreach (var header in request.Headers)
                    {
                        foreach (var value in header.Value)
                        {
                            // Authorization values are masked as *** so tokens do not reach the
                            // debug output, and the header name check ignores case.
                            PrintDebug("Header", header.Key + ":" + (string.Equals(header.Key, "Authorization", StringComparison.OrdinalIgnoreCase) ? "***" : value));
                        }
                    }
                }
                PrintDebug("Status Name", response.StatusCode.ToString());
                PrintDebug("Status Code", ((int)response.StatusCode).ToString());


                // The raw status code is cast to HttpStatusCodeType, so codes with no matching
                // case here fall to the default branch.
                switch ((HttpStatusCodeType)response.StatusCode)
                {
                    // ---------------------------------------
                    // Succeeded API
                    // ---------------------------------------
                    case HttpStatusCodeType.Created_OK_Request_201:
                    // Both 200 and 201 count as success.
                    case HttpStatusCodeType.Success_200:
                        successfulService = true;

                        byte[] successContent = await response.Content.ReadAsByteArrayAsync();
                        // The body is logged as hex pairs; for example, the bytes 0x0A and 0xFF
                        // print as 0A-FF.
                        PrintDebug("Response", BitConverter.ToString(successContent));

                        GetResponseBinaryOK(successContent);
                        break;

                    // ---------------------------------------
                    // Invalid Authorisation API
                    // ---------------------------------------
                    case HttpStatusCodeType.AuthorisationFailure_401:

                        // On 401 the body is not read and GetResponseStatusCodeFailed is not
                        // called. The client is told the request was unauthorised before the
                        // shared failure handling runs.
                        iNetworkAndHttpClient.UnauthorisedRequest();
                        FailedResponseFormMosaicRequest(HttpStatusCodeType.AuthorisationFailure_401);
                        break;

                    // ---------------------------------------
                    // Failed
                    // ---------------------------------------
                    default:

                        // For any other status code, the body is read as text for the subclass
                        // handler.
                        string errorContent = await response?.Content?.ReadAsStringAsync();

                        PrintDebug("Response", errorContent);

                        // The subclass handler runs before the base
                        // FailedResponseFormMosaicRequest.
                        GetResponseStatusCodeFailed((HttpStatusCodeType)response.StatusCode, errorContent);
                        FailedResponseFormMosaicRequest((HttpStatusCodeType)response.StatusCode);
                        break;
                }
            }
            catch (OperationCanceledException)
            {
                // IsCancellationRequested separates a timeout cancel from StartServiceRequest from
                // a cancellation raised elsewhere, which is reported as a general failure.
                if (cancellationToken.IsCancellationRequested)
                {
                    Analytics.TrackEvent("Cancelled from Timeout");
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorWeakInternet, AnonTokenType.None);
                }
                else
                {
                    Analytics.TrackEvent("OperationCanceledException - Something went Wrong Timeout");
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None);
                }
            }
            catch (Exception e)
            {
                // NetworkRequestHelper decides whether the exception is a lost connection. If so,
                // the connection-failure view is shown; otherwise a general error is shown.
                if (NetworkRequestHelper.NetworkNoConnectionError(e))
                {
                    Analytics.TrackEvent("Network Connection Error");
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorConnectionFailure, AnonTokenType.None);
                }
                else
                {
                    Analytics.TrackEvent("Exception - Network Connection Error");

                    // Something went Wrong
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None);
                }
            }
            finally
            {
                // No matter what we did above, we've finished the network
                iNetworkAndHttpClient.FinishedNetwork();
            }

            // By this point the finally block has called FinishedNetwork, whatever the outcome.
            return successfulService;
        }
    }
}
