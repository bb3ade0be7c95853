/*
 * Runs one HTTP request per call for a subclass, which builds the request in
 * CreateHttpResponseMessage and receives the outcome through GetResponseStringOK or
 * GetResponseStatusCodeFailed. Both entry points first check device connectivity. Then, when the
 * helper model says the caller is in the logged-in area with an invalid access token, they either
 * refresh the token before sending or report TokenExpired. StartRequest is fire-and-forget: it
 * calls StartedNetwork, races StartService against a delay of asyncNetworkTimeout, and the
 * finishNetwork field decides whether StartService's finally block calls FinishedNetwork.
 * StartRequestAsync can be awaited, makes no StartedNetwork or FinishedNetwork calls of its own,
 * and sends through StartServiceAsync with a timed cancellation token. Codes 200, 201 and
 * OKNoContent count as success, 401 goes to UnauthorisedRequest, and other codes and most
 * exceptions go to the failure callbacks.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.Base
{
    public abstract class HttpClientRequestBase<T> : HttpBase<T> where T : new()
    {
        /// <summary>
        /// Set on every StartRequest call and read only in StartService's finally block. The
        /// no-network branch and the token-expired branch call FinishedNetwork whatever it holds.
        /// </summary>
        bool finishNetwork;

        protected HttpClientRequestBase(NetworkError generalError, INetworkAndHttpClient<T> iNetworkAndHttpClient, HttpHelperModel httpHelperModel = null) : base(generalError, iNetworkAndHttpClient, httpHelperModel) { }

        /// <summary>
        /// Called once per attempt by StartService or StartServiceAsync, and anything it throws
        /// lands in their catch blocks and becomes a failure callback.
        /// </summary>
        protected abstract Task<HttpResponseMessage> CreateHttpResponseMessage();
        /// <summary>
        /// Receives the body for 200, 201 and OKNoContent, and also an empty string when
        /// StartService catches the 204 content-length exception.
        /// </summary>
        protected abstract void GetResponseStringOK(string responseString);
        /// <summary>
        /// Not called for 401, which goes to UnauthorisedRequest instead.
        /// </summary>
        protected abstract void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString);


        /// <summary>
        /// Because this is async void, callers cannot await it or catch its exceptions, so
        /// completion is visible only through the iNetworkAndHttpClient callbacks.
        /// </summary>
        protected async void StartRequest(bool finishNetwork = true)
        {
            this.finishNetwork = finishNetwork;
            iNetworkAndHttpClient.StartedNetwork();

            if (await (iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork()))
            {
                GetData();
            }
            else
            {
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet, AnonTokenType.None);
                iNetworkAndHttpClient.FinishedNetwork();
            }
        }

        /// <summary>
        /// Unlike StartRequest, this ignores the finishNetwork flag and leaves any progress
        /// signalling to the caller.
        /// </summary>
        protected async Task StartRequestAsync()
        {
            if (await (iNetworkAndHttpClient.DoesDeviceHaveActiveNetwork()))
            {
                await GetDataAsync();
            }
            else
            {
                FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorNoInternet, AnonTokenType.None);
            }
        }

        async Task GetDataAsync()
        {
            // The token check runs only with a helper model inside the logged-in area, so a null
            // model sends the request straight away.
            if (httpHelperModel != null && httpHelperModel.IsInsideLoggedInArea && !TokenHelper.IsAccessTokenValid(httpHelperModel.AccessToken, httpHelperModel.AccessTokenDateTime, httpHelperModel.AccessTokenExpiresIn))
            {
                if (TokenHelper.ShouldRefreshAccessToken(httpHelperModel.RefreshToken, httpHelperModel.LoginDateTime, httpHelperModel.HasTickedKeepMeLoggedIn))
                {
                    // If the refresh returns false, no request is sent and this method raises no
                    // callback.
                    if (await RefreshAccessToken())
                    {
                        await StartServiceRequestAsync();
                    }
                }
                else
                {
                    // Unlike the matching branch in GetData, no FinishedNetwork call follows here.
                    iNetworkAndHttpClient.TokenExpired();
                }
            }
            else
            {
                await StartServiceRequestAsync();
            }
        }

        Task StartServiceRequestAsync()
        {
            httpClient = iNetworkAndHttpClient?.GetHttpClient();
            // The token cancels after asyncNetworkTimeout milliseconds, the same timeout that
            // StartServiceRequest passes to Task.Delay.
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(asyncNetworkTimeout));
            return StartServiceAsync(cancellationTokenSource.Token);
        }

        async void GetData()
        {
            // This makes the same decision as GetDataAsync, except that the token-expired branch
            // also calls FinishedNetwork.
            if (httpHelperModel != null && httpHelperModel.IsInsideLoggedInArea && !TokenHelper.IsAccessTokenValid(httpHelperModel.AccessToken, httpHelperModel.AccessTokenDateTime, httpHelperModel.AccessTokenExpiresIn))
            {
                if (TokenHelper.ShouldRefreshAccessToken(httpHelperModel.RefreshToken, httpHelperModel.LoginDateTime, httpHelperModel.HasTickedKeepMeLoggedIn))
                {
                    if (await RefreshAccessToken())
                    {
                        StartServiceRequest();
                    }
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

        async void StartServiceRequest()
        {
            httpClient = iNetworkAndHttpClient?.GetHttpClient();

            // A fresh source is made for each request. These fields are shared with StartService,
            // whose catch reads cancellationToken to tell a timeout from other cancellations.
            cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = cancellationTokenSource.Token;
            cancellationToken.ThrowIfCancellationRequested();

            Task<bool> response = StartService();
            // For example, with asyncNetworkTimeout at 30000 and a server taking 40 s, the delay
            // finishes first, WhenAny returns the delay task, and the source is cancelled.
            // StartService keeps running, and if it later throws OperationCanceledException its
            // catch sees the cancelled token and reports weak internet. The bool result matters
            // only for this identity comparison.
            if (await Task.WhenAny(response, Task.Delay(asyncNetworkTimeout, cancellationToken)) != response)
            {
                PrintDebug("Timeout", "Cancellation Token has expired");
                cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// The parameter shadows the cancellationToken field, so the catch below tests the timed
        /// token made in StartServiceRequestAsync.
        /// </summary>
        async Task StartServiceAsync(CancellationToken cancellationToken)
        {
            try
            {
                HttpResponseMessage response = await CreateHttpResponseMessage();

                // The async path treats 200, 201 and OKNoContent as success, as StartService does.
                switch ((HttpStatusCodeType)response.StatusCode)
                {
                    case HttpStatusCodeType.OK_200:
                    case HttpStatusCodeType.Created_201:
                    case HttpStatusCodeType.OKNoContent:
                        string successContent = await response.Content.ReadAsStringAsync();
                        GetResponseStringOK(successContent);
                        break;
                    case HttpStatusCodeType.AuthorisationFailure_401:
                        string responseString = string.Empty;
                        if (response.Content != null)
                        {
                            responseString = await response.Content.ReadAsStringAsync();
                        }
                        iNetworkAndHttpClient.UnauthorisedRequest(responseString);
                        FailedResponseFormMosaicRequest(HttpStatusCodeType.AuthorisationFailure_401);
                        break;
                    default:
                        string errorContent = await response?.Content?.ReadAsStringAsync();
                        GetResponseStatusCodeFailed((HttpStatusCodeType)response.StatusCode, errorContent);
                        FailedResponseFormMosaicRequest((HttpStatusCodeType)response.StatusCode);
                        break;
                }
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation counts as weak internet only when the timed token has fired. Any
                // other cancellation is a generic failure, with no certificate-pinning check as in
                // StartService.
                if (cancellationToken.IsCancellationRequested)
                {
                    MsAppCentreAnalyticsHelper.TrackException(GetType(), ex, nameof(StartServiceAsync));
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorWeakInternet, AnonTokenType.None);
                }
                else
                {
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
                }
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), ex, nameof(StartServiceAsync));
                // NetworkNoConnectionError decides between a connection-failure screen and the
                // generic failure.
                if (NetworkRequestHelper.NetworkNoConnectionError(ex))
                {
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorConnectionFailure, AnonTokenType.None);
                }
                else
                {
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
                }
            }
        }

        async Task<bool> StartService()
        {
            // Stays false on every path except the three success codes, including the 204
            // exception case that still calls GetResponseStringOK.
            bool successfulService = false;

            try
            {
                HttpResponseMessage response = await CreateHttpResponseMessage();

                // request is the base-class field, and the debug dump is skipped when it or its
                // URI is null.
                if (request?.RequestUri != null)
                {
                    PrintDebug("Start Service", request.RequestUri.ToString());
                    PrintDebug("Method Type", request.Method.ToString());
                    PrintDebug("Body", body);
                    foreach (KeyValuePair<string, IEnumerable<string>> header in request.Headers)
                    {
                        foreach (var value in header.Value)
                        {
                            PrintDebug("Header", header.Key + ":" + value);
                        }
                    }
                }

                PrintDebug("Status Name", response.StatusCode.ToString());
                PrintDebug("Status Code", ((int)response.StatusCode).ToString());

                switch ((HttpStatusCodeType)response.StatusCode)
                {
                    case HttpStatusCodeType.OK_200:
                    case HttpStatusCodeType.Created_201:
                    case HttpStatusCodeType.OKNoContent:
                        successfulService = true;

                        string successContent = await response.Content.ReadAsStringAsync();
                        PrintDebug("Response", successContent);

                        GetResponseStringOK(successContent);
                        break;
                    case HttpStatusCodeType.AuthorisationFailure_401:
                        string responseString = string.Empty;

                        if (response.Content != null)
                        {
                            responseString = await response.Content.ReadAsStringAsync();
                        }

                        iNetworkAndHttpClient.UnauthorisedRequest(responseString);

                        FailedResponseFormMosaicRequest(HttpStatusCodeType.AuthorisationFailure_401);
                        break;
                    default:
                        string errorContent = await response?.Content?.ReadAsStringAsync();
                        PrintDebug("Response", errorContent);

                        GetResponseStatusCodeFailed((HttpStatusCodeType)response.StatusCode, errorContent);

                        FailedResponseFormMosaicRequest((HttpStatusCodeType)response.StatusCode);

                        // Compares the URI actually sent with RegistrationUrl.GetUrl() as exact
                        // strings, so any difference, such as an added query string, means no
                        // event is tracked.
                        if (response?.RequestMessage?.RequestUri?.ToString() == RegistrationUrl.GetUrl())
                        {
                            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "Regis - Access Denied");
                        }
                        break;
                }
            }
            catch (OperationCanceledException eOperationCanceledException)
            {
                // Here cancellationToken is the field set by StartServiceRequest, which is
                // cancelled only when the timeout delay wins the race.
                if (cancellationToken.IsCancellationRequested)
                {
                    MsAppCentreAnalyticsHelper.TrackException(GetType(), eOperationCanceledException, nameof(StartService));
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorWeakInternet, AnonTokenType.None);
                }
                else
                {
                    // A case-insensitive substring match on the message selects the
                    // CertificatePinningError status instead of NoStatus.
                    if (eOperationCanceledException.Message.ToLower().Contains("certificate pinning failure"))
                    {
                        FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.CertificatePinningError);
                    }
                    else
                    {
                        FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
                    }
                }
            }
            catch (Exception e)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), e, nameof(StartService));
                // This exact message, compared ignoring case, is treated as a successful empty
                // response, though successfulService stays false.
                if (string.Equals(e.Message, "HTTP 204 had non-zero Content-Length: 2", StringComparison.OrdinalIgnoreCase))
                {
                    GetResponseStringOK(string.Empty);
                }
                else if (NetworkRequestHelper.NetworkNoConnectionError(e))
                {
                    FailedInterfaceNoNetwork(TorvarelViewType.Device.ErrorConnectionFailure, AnonTokenType.None);
                }
                else
                {
                    FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
                }
            }
            finally
            {
                // Runs after success, failure and every caught exception alike, but only when
                // StartRequest was given finishNetwork true.
                if (finishNetwork)
                {
                    iNetworkAndHttpClient.FinishedNetwork();
                }
            }

            return successfulService;
        }
    }
}
