using System;
using System.Globalization;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Shared.Encryption.Anon;

namespace Library.SelveTor.Shared.Encryption
{
    /// <summary>
    /// Keeps the signed-in user's tokens and the anonymous tokens in the keychain, and builds the
    /// helper model that requests are sent with.
    /// </summary>
    public static class LoginTokenHelper
    {
        private const string Origin = "consumermobile.example";

        /// <summary>
        /// Access token in Key, token type in Value.
        /// </summary>
        private const string BearerKey = "Bearer";
        private const string RefreshTokenKey = "RefreshToken";
        private const string GuidKey = "guid";
        private const string EmailKey = "EmailAuth";

        /// <summary>
        /// Local time the access token was issued in Key, its lifetime in seconds in Value.
        /// </summary>
        private const string AccessTokenDateTimeKey = "AccessTokenDateTime";
        private const string LoginDateTimeKey = "LoginDateTime";

        /// <summary>
        /// A user counts as signed in while a refresh token is stored.
        /// </summary>
        public static bool IsAnonymousUser => !TokenHelper.IsUserLoggedIn(new KeyChainHelper().GetKeyChainValue(RefreshTokenKey).Key);

        /// <summary>
        /// The token times are stored as local time, which TokenHelper compares against.
        /// </summary>
        public static void SaveDetailsOnLogin(KeyChainHelper keyChainHelper, LoginResultModel loginResult, string email)
        {
            var now = DateTime.Now.ToString("o", CultureInfo.InvariantCulture);

            keyChainHelper.AddKeyChainValue(BearerKey, loginResult.AccessToken, loginResult.TokenType);
            keyChainHelper.AddKeyChainValue(RefreshTokenKey, loginResult.RefreshToken);
            keyChainHelper.AddKeyChainValue(GuidKey, loginResult.Guid);
            keyChainHelper.AddKeyChainValue(EmailKey, email);
            keyChainHelper.AddKeyChainValue(AccessTokenDateTimeKey, now, loginResult.ExpiresIn);
            keyChainHelper.AddKeyChainValue(LoginDateTimeKey, now);
        }

        /// <summary>
        /// Keeps the access token of a refresh, issued now; the refresh token and the log-in time
        /// stay as they were.
        /// </summary>
        public static void SaveDetailsOnRefresh(KeyChainHelper keyChainHelper, RefreshTokenResultModel refreshResult)
        {
            keyChainHelper.AddKeyChainValue(BearerKey, refreshResult.AccessToken, refreshResult.TokenType);
            keyChainHelper.AddKeyChainValue(GuidKey, refreshResult.Guid);
            keyChainHelper.AddKeyChainValue(AccessTokenDateTimeKey, DateTime.Now.ToString("o", CultureInfo.InvariantCulture), refreshResult.ExpiresIn);
        }

        /// <summary>
        /// Puts the tokens the keychain holds now into a helper model made earlier.
        /// </summary>
        public static void UpdateHttpHelperModel(KeyChainHelper keyChainHelper, HttpHelperModel helperModel)
        {
            var stored = CreateHttpHelperModel(keyChainHelper, helperModel.HasTickedKeepMeLoggedIn, helperModel.IsInsideLoggedInArea, null, null, false);
            helperModel.AccessToken = stored.AccessToken;
            helperModel.TokenType = stored.TokenType;
            helperModel.AccessTokenDateTime = stored.AccessTokenDateTime;
            helperModel.AccessTokenExpiresIn = stored.AccessTokenExpiresIn;
            helperModel.RefreshToken = stored.RefreshToken;
            helperModel.Guid = stored.Guid;
        }

        public static HttpHelperModel CreateHttpHelperModel(KeyChainHelper keyChainHelper, bool keepMeLoggedIn, bool isAuthenticated, string xIbmClientIdKey, string xIbmClientSecretKey, bool protectedJourney)
        {
            var bearer = keyChainHelper.GetKeyChainValue(BearerKey);
            var accessTokenDateTime = keyChainHelper.GetKeyChainValue(AccessTokenDateTimeKey);

            return new HttpHelperModel(xIbmClientIdKey,
                                       Origin,
                                       bearer.Key,
                                       ParseDateTime(accessTokenDateTime.Key),
                                       keyChainHelper.GetKeyChainValue(RefreshTokenKey).Key,
                                       bearer.Value,
                                       keyChainHelper.GetKeyChainValue(GuidKey).Key,
                                       keepMeLoggedIn,
                                       isAuthenticated,
                                       ParseDateTime(keyChainHelper.GetKeyChainValue(LoginDateTimeKey).Key))
            {
                XIbmClientSecretKey = xIbmClientSecretKey,
                AccessTokenExpiresIn = accessTokenDateTime.Value,
                ProtectedJourney = protectedJourney
            };
        }

        /// <summary>
        /// The expiry is kept as the caller wrote it.
        /// </summary>
        public static void AddAnonToken(KeyChainHelper keyChainHelper, AnonTokenType anonTokenType, string token, string expirationTime)
        {
            keyChainHelper.AddKeyChainValue(GetAnonTokenKey(anonTokenType), token, expirationTime);
        }

        /// <summary>
        /// Null when no token of the type is stored.
        /// </summary>
        public static AnonToken GetAnonToken(KeyChainHelper keyChainHelper, AnonTokenType anonTokenType)
        {
            var stored = keyChainHelper.GetKeyChainValue(GetAnonTokenKey(anonTokenType));
            if (string.IsNullOrEmpty(stored.Key))
            {
                return null;
            }

            DateTime.TryParse(stored.Value, out var expirationTime);
            return new AnonToken { Value = stored.Key, ExpirationTime = expirationTime };
        }

        /// <summary>
        /// Removes the signed-in user's tokens and every anonymous token. The credentials kept for
        /// biometric sign-in stay.
        /// </summary>
        public static void ClearAllTokenKeys(KeyChainHelper keyChainHelper)
        {
            keyChainHelper.RemoveKeyChainValue(BearerKey);
            keyChainHelper.RemoveKeyChainValue(RefreshTokenKey);
            keyChainHelper.RemoveKeyChainValue(GuidKey);
            keyChainHelper.RemoveKeyChainValue(EmailKey);
            keyChainHelper.RemoveKeyChainValue(AccessTokenDateTimeKey);
            keyChainHelper.RemoveKeyChainValue(LoginDateTimeKey);

            foreach (AnonTokenType anonTokenType in Enum.GetValues(typeof(AnonTokenType)))
            {
                keyChainHelper.RemoveKeyChainValue(GetAnonTokenKey(anonTokenType));
            }
        }

        private static string GetAnonTokenKey(AnonTokenType anonTokenType) => $"AnonToken {anonTokenType}";

        private static DateTime ParseDateTime(string value)
        {
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var dateTime) ? dateTime : default;
        }
    }
}
