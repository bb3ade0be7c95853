using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;

namespace Library.SelveTor.Portable.Interfaces
{
    /// <summary>
    /// Implemented by the app side of a service that may refresh the access token. It stores a
    /// refreshed token and reloads the helper model from the keychain when another request has
    /// just refreshed it.
    /// </summary>
    public interface INetworkAndHttpClientBase
    {
        /// <summary>
        /// Copies the tokens held in the keychain into the helper model.
        /// </summary>
        void UpdateHelperModelFromKeyChain(HttpHelperModel helperModel);

        /// <summary>
        /// Called with new tokens after a successful refresh. The implementer stores them and
        /// then releases RefreshTokenLockManager's lock.
        /// </summary>
        void TokenRefreshed(RefreshTokenResultModel model);
    }
}
