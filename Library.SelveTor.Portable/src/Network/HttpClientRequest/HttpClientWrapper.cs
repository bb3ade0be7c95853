/*
 * Shared base for the app's JSON web-service clients. Each public verb method builds an
 * HttpRequestMessage and hands it to SendRequestAsync, which checks that the server host resolves,
 * adds headers through ConfigureHeadersAsync and then sends through GetResponseAsync. Header setup
 * may first refresh an expired access token with a direct GetResponseAsync call, writing the new
 * token back into the shared HttpHelperModel and raising TokenRefreshed. GetResponseAsync turns
 * every outcome into an ApiResponse, except that UnauthorisedException is rethrown to the caller.
 * Subclasses steer the flow through the virtual members: the error mapper, extra headers, whether
 * a bearer token is needed, empty-body handling and the 401/403 hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
using ApiErrorModel = Library.SelveTor.Portable.Models.WebService.ApiErrorModel;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public abstract class HttpClientWrapper : NotifyWhenSlowService
    {
        /// <summary>
        /// Used for every request of this instance, token refreshes included.
        /// </summary>
        private readonly HttpClient httpClient;
        /// <summary>
        /// Holds the tokens, expiry data and client keys; ValidateTokenAsync writes the refreshed
        /// token into it, so later requests, and anything else holding the same model instance, see
        /// the new value.
        /// </summary>
        private readonly HttpHelperModel httpHelperModel;
        private readonly string jsonMediaTypeKey = "application/json";
        private readonly string clientIdKey = "x-ibm-client-id";
        private readonly string clientSecretKey = "x-ibm-client-secret";
        protected readonly string Xacfsensordata = "X-acf-sensor-data";
        protected Interfaces.INetworkAndHttpClientBase NetworkClientBase { get; }
        /// <summary>
        /// Invoked with the refresh response body after a successful refresh; as a public delegate
        /// field it stays null until someone subscribes, which the ?.Invoke call allows for.
        /// </summary>
        public EventHandler<RefreshTokenResultModel> TokenRefreshed;

        /// <summary>
        /// This overload leaves NetworkClientBase null; notificationDelay is passed on to the base
        /// service.
        /// </summary>
        public HttpClientWrapper(HttpClient httpClient, HttpHelperModel helperModel, int notificationDelay = 1000) : base(notificationDelay)
        {
            this.httpClient = httpClient;
            this.httpHelperModel = helperModel;
        }

        public HttpClientWrapper(HttpClient httpClient, HttpHelperModel helperModel, Interfaces.INetworkAndHttpClientBase networkClientBase, int notificationDelay = 1000) : this(httpClient, helperModel, notificationDelay)
        {
            NetworkClientBase = networkClientBase;
        }

        public Task<ApiResponse<TOut>> GetAsync<TOut>(string url, CancellationToken token)
        {
            // new Uri throws for a relative or malformed url here, synchronously and before
            // SendRequestAsync, so that failure reaches the caller as an exception instead of a
            // fail result.
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };

            return this.SendRequestAsync<TOut>(httpRequestMessage, token);
        }

        public Task<ApiResponse<TOut>> PostAsync<TIn, TOut>(string url, CancellationToken token, TIn requestBody = default)
        {
            // The body is serialized to JSON even when the caller left requestBody at its default.
            var jsonContent = JsonHelper.Serialize(requestBody);
           
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(jsonContent, Encoding.UTF8, jsonMediaTypeKey)
            };

            return this.SendRequestAsync<TOut>(httpRequestMessage, token);
        }

        public Task<ApiResponse<TOut>> PutAsync<TIn, TOut>(string url, CancellationToken token, TIn requestBody = default)
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(url),
                Content = new StringContent(JsonHelper.Serialize(requestBody), Encoding.UTF8, jsonMediaTypeKey)
            };

            return this.SendRequestAsync<TOut>(httpRequestMessage, token);
        }

        /// <summary>
        /// Sends an empty string with a JSON content type, so a bodyless PUT still carries a
        /// Content-Type header.
        /// </summary>
        public Task<ApiResponse<TOut>> PutAsync<TOut>(string url, CancellationToken token)
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(url),
                Content = new StringContent("", Encoding.UTF8, jsonMediaTypeKey)
            };

            return this.SendRequestAsync<TOut>(httpRequestMessage, token);
        }

        public Task<ApiResponse<TOut>> DeleteAsync<TIn, TOut>(string url, CancellationToken token, TIn requestBody = default)
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(url)
            };

            // A null reference body sends no content at all; a value-type body is never null here,
            // so it is always serialized.
            if (requestBody != null)
            {
                httpRequestMessage.Content = new StringContent(JsonHelper.Serialize(requestBody), Encoding.UTF8, jsonMediaTypeKey);
            }

            return this.SendRequestAsync<TOut>(httpRequestMessage, token);
        }

        public Task<ApiResponse<TOut>> DeleteAsync<TOut>(string url, CancellationToken token)
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new Uri(url),
            };

            return this.SendRequestAsync<TOut>(httpRequestMessage, token);
        }

        /// <summary>
        /// Consulted only on error responses; returning null skips the 401/403 hooks and yields the
        /// generic fail result, which still carries the status and raw content.
        /// </summary>
        public abstract IApiErrorMapper GetApiErrorMapper();

        /// <summary>
        /// Called for every request after the bearer and client-key headers; each pair is added
        /// with Headers.Add.
        /// </summary>
        public virtual Dictionary<string, string> SetHeaders()
        { 
            return new Dictionary<string, string>();
        }     
        /// <summary>
        /// When true, ConfigureHeadersAsync refreshes an expired token first and then sets a Bearer
        /// header from the model.
        /// </summary>
        public virtual bool RequiresAuthToken()
        {
            return true;
        }

        /// <summary>
        /// When true, a success status with an exactly empty body becomes a success result holding
        /// default(TOut) instead of going through deserialization.
        /// </summary>
        public virtual bool SetSuccessResultForEmptyResponseContent => false;

        /// <summary>
        /// Called only for a 401 whose body parsed as ApiErrorModel and when a mapper exists; the
        /// exception thrown here is rethrown by GetResponseAsync, so the request ends with an
        /// exception rather than a fail result. An override that returns normally lets the error be
        /// mapped into a fail result.
        /// </summary>
        public virtual void HandleUnauthorisedResponse(HttpMethod requestMethod, string requestUrl, string errorStatusCode)
        {
            throw new UnauthorisedException();
        }

        /// <summary>
        /// Reached like HandleUnauthorisedResponse, for a 403. By default the mapped error becomes
        /// an ordinary fail result.
        /// </summary>
        public virtual void HandleForbiddenResponse(HttpMethod requestMethod, string requestUrl, string errorStatusCode)
        {
        }

        /// <summary>
        /// Turns an HttpRequestException from sending into a fail result.
        /// </summary>
        protected virtual ApiResponse<TOut> HandleHttpRequestException<TOut>(HttpRequestException ex)
        {
            // Logged under GetResponseAsync, the method whose catch calls this; the fail result
            // has no status code because no response arrived.
            MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(this.GetResponseAsync));
            return new ApiResponse<TOut>()
                .SetFailResult(StringResource.something_went_wrong_, null, null);
        }

        /// <summary>
        /// Order matters: the reachability check runs before any header work, so an offline device
        /// neither refreshes its token nor sends; header setup, including any refresh, finishes
        /// before sending. Exceptions from header setup, such as a failed refresh, are outside
        /// GetResponseAsync's try and reach the caller.
        /// </summary>
        private async Task<ApiResponse<TOut>> SendRequestAsync<TOut>(HttpRequestMessage request, CancellationToken token)
        {
            if (!IsHostOnline())
            {
                return new ApiResponse<TOut>()
                    .SetFailResult(StringResource.something_went_wrong_please_check_);
            }

            await ConfigureHeadersAsync(request);
            return await this.GetResponseAsync<TOut>(request, token);
        }

        /// <summary>
        /// The body is read as text before the status is checked, so both the success and the error
        /// path can use it.
        /// </summary>
        private async Task<ApiResponse<TOut>> GetResponseAsync<TOut>(HttpRequestMessage request, CancellationToken token)
        {
            try
            {
                using var response = await httpClient.SendAsync(request, token);
                var responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    if (SetSuccessResultForEmptyResponseContent && responseContent == string.Empty)
                    {
                        return new ApiResponse<TOut>().SetSuccessResult(default, response.StatusCode);
                    }

                    // A success body that deserializes to null is reported as a fail result
                    // carrying the success status code.
                    var deserializedObject = JsonHelper.Deserialize<TOut>(responseContent);

                    if (deserializedObject == null)
                    {
                        return new ApiResponse<TOut>()
                            .SetFailResult(StringResource.sorry_an_error_occurred_,null, response.StatusCode);
                    }

                    return new ApiResponse<TOut>().SetSuccessResult(deserializedObject, response.StatusCode);
                }

                // An error body that does not parse, or a null mapper, falls through to the
                // generic fail result at the end of the try.
                var error = JsonHelper.Deserialize<ApiErrorModel>(responseContent);

                if (error != null && GetApiErrorMapper() is { } apiErrorMapper)
                {
                    var errorStatusCode = "";
                    var errorDescription = "";

                    // The first entry of the error list wins; only when that list is empty are the
                    // top-level HttpCode and HttpMessage used. For example, entries with codes A
                    // and C give code A with A's description.
                    if (error.Errors.Any())
                    {
                        errorStatusCode = error.Errors[0].Code;
                        errorDescription = error.Errors[0].Description;
                    }
                    else
                    {
                        errorStatusCode = error.HttpCode;
                        errorDescription = error.HttpMessage;
                    }

                    // The hooks run before mapping; a hook that throws stops here, one that
                    // returns lets the mapped error be returned.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        HandleUnauthorisedResponse(request?.Method, request?.RequestUri?.ToString(),errorStatusCode);
                    }

                    if (response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        HandleForbiddenResponse(request?.Method, request?.RequestUri?.ToString(), errorStatusCode);
                    }

                    // The status is converted to HttpStatusCodeType by its numeric value, so 404
                    // stays 404.
                    var mappedNetworkError = apiErrorMapper.GetNetworkErrorModel(
                          (HttpStatusCodeType)response.StatusCode,
                          errorStatusCode, errorDescription, request?.RequestUri?.ToString());

                    return new ApiResponse<TOut>().SetFailResult(mappedNetworkError.Message, mappedNetworkError.ErrorCode, response.StatusCode, responseContent);
                }

                return new ApiResponse<TOut>()
                    .SetFailResult(StringResource.something_went_wrong_, null, response.StatusCode, responseContent);
            }
            catch (UnauthorisedException)
            {
                // Rethrown so an UnauthorisedException thrown by the 401 hook is not swallowed by
                // the general catch below.
                throw;
            }
            catch (HttpRequestException ex)
            {
                return HandleHttpRequestException<TOut>(ex);
            }
            catch (Exception ex)
            {
                // Everything else, including cancellation when the caller's token times out,
                // becomes a generic fail result with no status code.
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(this.GetResponseAsync));
                return new ApiResponse<TOut>()
                    .SetFailResult(StringResource.something_went_wrong_, null, null);
            }
        }

        /// <summary>
        /// Refreshes only when a model exists, the user is in the logged-in area and the stored
        /// token is no longer valid; otherwise it does nothing.
        /// </summary>
        private async Task ValidateTokenAsync()
        {
            if (this.httpHelperModel != null &&
               this.httpHelperModel.IsInsideLoggedInArea &&
               !TokenHelper.IsAccessTokenValid(
                 this.httpHelperModel.AccessToken,
                 this.httpHelperModel.AccessTokenDateTime,
                 this.httpHelperModel.AccessTokenExpiresIn))
            {
                // The refresh has its own 25-second timeout, independent of the token the original
                // request was given.
                var cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));
                var body = JsonHelper.Serialize(new RefreshTokenBodyModel(httpHelperModel.RefreshToken, httpHelperModel.DeviceId));

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(LoginUrl.GetLoginUrl()),
                    Content = new StringContent(body, Encoding.UTF8, jsonMediaTypeKey)
                };

                request.Headers.Add(clientIdKey, httpHelperModel.RefreshAccessTokenXIbmClientId);
                // Calls GetResponseAsync directly rather than SendRequestAsync, so the refresh
                // skips the reachability check and header setup and cannot recurse into another
                // refresh; only the refresh client id header is sent.
                var tokenResult = await this.GetResponseAsync<RefreshTokenResultModel>(request, cancellationToken.Token);

                // Any fail result, a timeout or network error included, ends in
                // UnauthorisedException, which passes through ConfigureHeadersAsync and
                // SendRequestAsync to the caller before the original request is sent.
                if (tokenResult.IsSuccess)
                {
                    // Save the new access token locally
                    this.httpHelperModel.AccessToken = tokenResult?.ResponseBody.AccessToken;
                    this.httpHelperModel.TokenType = tokenResult?.ResponseBody.TokenType;
                    this.httpHelperModel.Guid = tokenResult?.ResponseBody.Guid;
                    TokenRefreshed?.Invoke(this, tokenResult?.ResponseBody);
                }
                else
                {
                    // Refresh token failed!
                    // we should force the logout
                    throw new UnauthorisedException();
                }
            }
        }

        /// <summary>
        /// Treats the device as online when the server host, or a fixed fallback host when
        /// GetServerUrl returns null, resolves by DNS. The lookup is synchronous and blocks the
        /// calling thread; only a SocketException counts as offline, other exceptions propagate.
        /// </summary>
        private bool IsHostOnline()
        {
            try
            {
                Dns.GetHostEntry(BaseUrl.GetServerUrl() is { } serverUrl ? new Uri(serverUrl).Host : "www.google.com");
                return true;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// The token is validated before it is read for the Bearer header, so the header carries a
        /// refreshed token rather than the expired one.
        /// </summary>
        private async Task ConfigureHeadersAsync(HttpRequestMessage requestMessage)
        {
            if (this.RequiresAuthToken())
            {
                // It needs to validate the token here
                await ValidateTokenAsync();
                requestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", httpHelperModel.AccessToken);
            }

            // Client id and secret headers are added only when the model holds non-empty values,
            // so a service can leave them out by clearing those model keys.
            if (!string.IsNullOrEmpty(this.httpHelperModel.XIbmClientIdKey))
            {
                requestMessage.Headers.Add(clientIdKey, httpHelperModel.XIbmClientIdKey);
            }

            if (!string.IsNullOrEmpty(this.httpHelperModel.XIbmClientSecretKey))
            {
                requestMessage.Headers.Add(clientSecretKey, httpHelperModel.XIbmClientSecretKey);
            }

            // Subclass headers are added last, after the auth and client-key headers.
            var headers = SetHeaders();
            if (headers.Count > 0)
            {
                foreach (var header in headers)
                {
                    requestMessage.Headers.Add(header.Key, header.Value);
                }
            }
        }
    }
}
