using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Application.NavigationMaps;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.Base
{
    /// <summary>
    /// This class is abstract and must be inherited to be used This puts all the http request for Android, iOS in one place so we don't have to copy all the code around 
    /// Sending requests, Receiving responses, Setting up the servicePoints, delegates, Handling Alert messages etc...
    /// </summary>
    public abstract class HttpClientRequestCustomHeaderBase<T> : HttpBase<T> where T : new()
    {
        /// <summary>
        /// When false, StartService does not call FinishedNetwork. The no-network and expired-token
        /// paths still call it either way.
        /// </summary>
        private bool finishNetwork;

        /// <summary>
        /// Must send the request and return the response. The inherited request and body fields are
        /// read afterwards for debug output.
        /// </summary>
        protected abstract Task<HttpResponseMessage> CreateHttpResponseMessage();

        /// <summary>
        /// Receives the response object itself for 200 and 201. The base reads no body on success,
        /// so the subclass reads the headers and content.
        /// </summary>
        protected abstract void GetResponseOK(HttpResponseMessage response);

        /// <summary>
        /// Called for statuses other than 200, 201 and 401, with the body read as a string.
        /// </summary>
        protected abstract void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString);

        protected HttpClientRequestCustomHeaderBase(
            NetworkError generalError,
            INetworkAndHttpClient<T> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel = null)
            : base(
                generalError,
                iNetworkAndHttpClient,
                httpHelperModel)
        {
        }

        /// <summary>
        /// finishNetwork is stored in a field, so overlapping calls on one instance share whichever
        /// value was set last.
        /// </summary>
        protected async void StartRequest(bool finishNetwork = true)
        {
            this.finishNetwork = finishNetwork;

            // let iNetworkAndHttpClient suggest to the UI we are making a request (so it can show a globalview or a Refresh etc...)
            iNetworkAndHttpClient.StartedNetwork();

            // With no network the request is never attempted. FinishedNetwork is called here even
            // when finishNetwork is false.
            if (await iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork())
            {
                GetData();
            }
            else
            {
                // Tell the gateway something has gone wrong, and go back to the base GetData method
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet, AnonTokenType.None);

                // This is probably not needed anymore - But leaving it for safety
                iNetworkAndHttpClient.FinishedNetwork();
            }
        }

        // This should only get fired if the App State is anon or if the user is logged in 
        private async void GetData()
        {
            // Refreshes the token first only for logged-in-area calls whose access token is no
            // longer valid.
            if (httpHelperModel != null
                && httpHelperModel.IsInsideLoggedInArea
                && !TokenHelper.IsAccessTokenValid(httpHelperModel.AccessToken, httpHelperModel.AccessTokenDateTime, httpHelperModel.AccessTokenExpiresIn)) // access token is over date with
            {
                // Without a usable refresh token the session is treated as expired and no request
                // is sent.
                if (TokenHelper.ShouldRefreshAccessToken(httpHelperModel.RefreshToken, httpHelperModel.LoginDateTime, httpHelperModel.HasTickedKeepMeLoggedIn))
                {
                    bool success = await RefreshAccessToken();
                    // When the refresh fails, this method sends no request and makes no further
                    // calls.
                    if (success)
                    {
                        StartServiceRequest();
                    }
                }
                else
                {
                    // Umm problem no refresh token
                    iNetworkAndHttpClient.TokenExpired();
                    // Called regardless of finishNetwork, because no request will run after this.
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
        /// Each request replaces the inherited CancellationTokenSource with a new one.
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
                // Reached when the asyncNetworkTimeout delay finishes before StartService does.
                // The cancellation is then reported as weak internet.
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
            // Stays false on every failure path unless the status was 200 or 201.
            bool successfulService = false;

            try
            {
                // Create our http request to call the server
                var response = await CreateHttpResponseMessage();

                // printing some debugging messages
                PrintDebug("Start Service", request.RequestUri.ToString());
                PrintDebug("Method Type", request.Method.ToString());
                PrintDebug("Body", body);
                foreach (var header in request.Headers)
                {
                    foreach (var value in header.Value)
                    {
                        // Authorization values are masked, so the token never reaches the debug
                        // log.
                        PrintDebug("Header", header.Key + ":" + (string.Equals(header.Key, "Authorization", StringComparison.OrdinalIgnoreCase) ? "***" : value));
                    }
                }
                PrintDebug("Status Name", response.StatusCode.ToString());
                PrintDebug("Status Code", ((int)response.StatusCode).ToString());


                // Status codes the enum does not name fall into the default branch.
                switch ((HttpStatusCodeType)response.StatusCode)
                {
                    // ---------------------------------------
                    // Succeeded API
                    // ---------------------------------------
                    case HttpStatusCodeType.Created_OK_Request_201:
                    case HttpStatusCodeType.Success_200:
                        successfulService = true;

                        // Get the responses from the server and call into the Presenter to load in the data from the request

                        GetResponseOK(response);
                        break;

                    // ---------------------------------------
                    // Invalid Authorisation API
                    // ---------------------------------------
                    case HttpStatusCodeType.AuthorisationFailure_401:

                        // For 401 the interface is told first and then the shared failure handling
                        // runs. GetResponseStatusCodeFailed is not called.
                        iNetworkAndHttpClient.UnauthorisedRequest();
                        FailedResponseFormMosaicRequest(HttpStatusCodeType.AuthorisationFailure_401);
                        break;

                    // ---------------------------------------
                    // Failed
                    // ---------------------------------------
                    default:

                        string errorContent = await response?.Content?.ReadAsStringAsync();

                        PrintDebug("Response", errorContent);

                        GetResponseStatusCodeFailed((HttpStatusCodeType)response.StatusCode, errorContent);

                        FailedResponseFormMosaicRequest((HttpStatusCodeType)response.StatusCode);

                        // Compares the whole request URI text with RegistrationUrl.GetUrl(). An
                        // added query string or a difference in case means it does not match.
                        if (response?.RequestMessage?.RequestUri?.ToString() == RegistrationUrl.GetUrl())
                        {
                            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "Regis - Access Denied");
                        }
                        break;
                }
            }
            catch (OperationCanceledException operationCanceledException)
            {
                // True only when the timeout in StartServiceRequest cancelled this source. Any
                // other cancellation is reported as a generic failure.
                if (cancellationToken.IsCancellationRequested)
                {
                    MsAppCentreAnalyticsHelper.TrackException(GetType(), operationCanceledException);
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorWeakInternet, AnonTokenType.None);
                }
                else
                {
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None);
                }
            }
            catch (Exception e)
            {
                // Every non-cancellation exception is tracked before it is classified as a
                // connection failure or a generic one.
                MsAppCentreAnalyticsHelper.TrackException(GetType(), e);
                if (NetworkRequestHelper.NetworkNoConnectionError(e))
                {
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorConnectionFailure, AnonTokenType.None);
                }
                else
                {
                    // Something went Wrong
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None);
                }
            }
            finally
            {
                // No matter what we did above, we've finished the network
                if (finishNetwork)
                {
                    // Skipped when finishNetwork is false, in which case the caller owns the
                    // FinishedNetwork call.
                    iNetworkAndHttpClient.FinishedNetwork();
                }
            }

            return successfulService;
        }
    }
}
