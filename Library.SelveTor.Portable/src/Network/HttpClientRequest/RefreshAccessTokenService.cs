/*
 * Posts the stored refresh token and device id to the login URL to get new tokens, cancelling
 * after 25 seconds. The method never takes RefreshTokenLockManager's lock itself, but releases it
 * on every failure path, after any exception, and when no network client is set. After a
 * successful reply with a body and a client, it leaves the lock held and passes the result to
 * TokenRefreshed. Forbidden responses throw UnauthorisedException, which the method's own catch
 * turns into a failed result. Errors go through the login error mapper, and the only extra header
 * is the sensor data.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class RefreshAccessTokenService : HttpClientWrapper
    {
        private readonly HttpHelperModel _helperModel;

        public RefreshAccessTokenService(HttpClient httpClient, HttpHelperModel helperModel, Interfaces.INetworkAndHttpClientBase networkClientBase) :
            base(httpClient, helperModel, networkClientBase, 1000)
        {
            _helperModel = helperModel;
        }

        public async System.Threading.Tasks.Task<ApiResponse<RefreshTokenResultModel>> RefreshAccessToken()
        {
            try
            {
                // The body takes the refresh token and device id from the helper model at call
                // time.
                var refreshTokenBodyModel = new RefreshTokenBodyModel(_helperModel.RefreshToken,
                    _helperModel.DeviceId);

                // The 25-second cancellation matches the span RefreshTokenLockManager lets other
                // callers wait for the lock.
                var response =
                    await PostAsync<RefreshTokenBodyModel, RefreshTokenResultModel>(
                        LoginUrl.GetProtectedLoggedInLoginUrl(),
                        new CancellationTokenSource(TimeSpan.FromSeconds(25)).Token, refreshTokenBodyModel);

                // A null response is reported as a failure after releasing the lock, so callers do
                // not wait on it.
                if (response == null)
                {
                    RefreshTokenLockManager.ReleaseLock();
                    return new ApiResponse<RefreshTokenResultModel>().SetFailResult("response is null");
                }

                // A success status with no body gives no tokens to store, so it is treated as a
                // failure and the lock is freed.
                if (response.IsSuccess && response.ResponseBody == null)
                {
                    RefreshTokenLockManager.ReleaseLock();
                    return new ApiResponse<RefreshTokenResultModel>().SetFailResult("response.ResponseBody is null");
                }

                if (response.IsSuccess && response?.ResponseBody != null)
                {
                    if (NetworkClientBase != null)
                    {
                        /*
                         * Do not release the lock here, as we want to ensure that tokens
                         * are cached and written to the keychain before subsequent API requests
                         * are made.
                         *
                         * Lock is only released in failure cases due to the user needing to log
                         * in again.
                         */
                        NetworkClientBase?.TokenRefreshed(response.ResponseBody);
                    }
                    else
                    {
                        // With no client to receive the tokens, the lock is freed here; otherwise
                        // waiting callers would block until their 25-second timeout.
                        RefreshTokenLockManager.ReleaseLock();
                    }
                }
                else
                {
                    // A non-success response is returned unchanged after the lock is released.
                    RefreshTokenLockManager.ReleaseLock();
                }

                return response;
            }
            catch (UnauthorisedException)
            {
                RefreshTokenLockManager.ReleaseLock();
                return new ApiResponse<RefreshTokenResultModel>().SetFailResult("Unauthorized");
            }
            catch (Exception)
            {
                RefreshTokenLockManager.ReleaseLock();
                return new ApiResponse<RefreshTokenResultModel>().SetFailResult("Exception");
            }
        }

        /// <summary>
        /// Returns false because the credential sent here is the refresh token in the body, not an
        /// access token.
        /// </summary>
        public override bool RequiresAuthToken()
        {
            return false;
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new LoginApiErrorMapper();
        }

        /// <summary>
        /// Throwing here sends a forbidden reply to the UnauthorisedException catch above, which
        /// frees the lock and reports "Unauthorized".
        /// </summary>
        public override void HandleForbiddenResponse(HttpMethod requestMethod, string requestUrl, string errorStatusCode)
        {
            throw new UnauthorisedException();
        }

        /// <summary>
        /// The sensor data header is the only extra header on the refresh request.
        /// </summary>
        public override Dictionary<string, string> SetHeaders()
        {
            var headers = new Dictionary<string, string>();
            headers.Add(Xacfsensordata, Com.Lorvetec.Botman.CYFMonitor.SensorData);
            return headers;
        }
    }
}
