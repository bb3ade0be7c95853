/*
 * Gathers the stored keep-logged-in preference, whether the current user is non-anonymous, and a
 * new KeyChainHelper, then passes them with the optional client id, secret and journey flag to
 * LoginTokenHelper.CreateHttpHelperModel.
 */
using Android.Content;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Shared.Encryption;

namespace Library.SelveTor.Shared.Helper
{
    public static class BaseHelper
    {
        public static HttpHelperModel CreateHttpHelperModel(Context context = null, string xIbmClientIdKey = null, string xIbmClientSecretKey = null, bool ProtectedJourney = false)
        {
            // When no context is given, the application context is used.
            context ??= global::Android.App.Application.Context;

            var keyChainHelper = new KeyChainHelper();
            var keepMeLoggedIn = PreferencesHelper.GetKeepMeLoggedIn(context);
            var isAuthenticated = !LoginTokenHelper.IsAnonymousUser;

            return LoginTokenHelper.CreateHttpHelperModel(keyChainHelper, keepMeLoggedIn, isAuthenticated, xIbmClientIdKey, xIbmClientSecretKey, ProtectedJourney);
        }
    }
}
