/*
 * Defines a contract for an HTTP client host that also receives request outcomes: the typed
 * success model, network errors, login and token refresh results, unauthorised responses and token
 * expiry.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Portable.Interfaces
{
    /// <summary>
    /// T is contravariant, so a handler for a base model can stand in for a derived one.
    /// </summary>
    public interface INetworkAndHttpClient<in T>
    {
        HttpClient GetHttpClient();

        Task<bool> DoesDeviceHaveActiveNetwork();

        void StartedNetwork();

        void FinishedNetwork();

        void Success(T model);

        void FailedNetwork(NetworkError model);

        void LoggedIn(LoginResultModel model);

        void TokenRefreshed(RefreshTokenResultModel model);

        void UnauthorisedRequest(string responseString = null);

        void TokenExpired();
    }
}
