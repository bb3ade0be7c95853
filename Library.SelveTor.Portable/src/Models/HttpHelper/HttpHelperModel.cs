/*
 * Carries the client keys, origin, tokens, guid, login flags and timestamps used for HTTP calls.
 * The constructor copies its ten arguments into the public fields of the same names. The remaining
 * fields (secret key, refresh client id, device id, expiry, ProtectedJourney) start empty or
 * false, and callers fill them in afterwards.
 */
using System;

namespace Library.SelveTor.Portable.Models.HttpHelper
{
    public class HttpHelperModel
    {
        public HttpHelperModel(string XIbmClientIdKey,
                                string Origin,
                                string AccessToken,
                                DateTime AccessTokenDateTime,
                                string RefreshToken,
                                string TokenType,
                                string Guid,
                                bool HasTickedKeepMeLoggedIn,
                                bool IsInsideLoggedInArea,
                                DateTime LoginDateTime)
        {
            // Each parameter has the same name as its field, so without this. the line would
            // assign the parameter to itself and leave the field unchanged.
            this.XIbmClientIdKey = XIbmClientIdKey;
            this.Origin = Origin;
            this.AccessToken = AccessToken;
            this.AccessTokenDateTime = AccessTokenDateTime;
            this.RefreshToken = RefreshToken;
            this.TokenType = TokenType;
            this.Guid = Guid;
            this.HasTickedKeepMeLoggedIn = HasTickedKeepMeLoggedIn;
            this.IsInsideLoggedInArea = IsInsideLoggedInArea;
            this.LoginDateTime = LoginDateTime;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the constructor's arguments
        /// replace these empty defaults, including with null if a caller passes null.
        /// </summary>
        public string XIbmClientIdKey = string.Empty;
        public string Origin = string.Empty;
        public string Guid = string.Empty;
        public string AccessToken = string.Empty;
        public DateTime AccessTokenDateTime;
        public string RefreshToken = string.Empty;
        public string TokenType = string.Empty;

        public bool HasTickedKeepMeLoggedIn;
        public bool IsInsideLoggedInArea;

        public DateTime LoginDateTime;

        /// <summary>
        /// Set after construction by the callers that need them.
        /// </summary>
        public string XIbmClientSecretKey = string.Empty;
        public string RefreshAccessTokenXIbmClientId = string.Empty;
        public string DeviceId = string.Empty;
        /// <summary>
        /// This is kept as text, like the string ExpiresIn of the login and refresh result models,
        /// rather than as a number.
        /// </summary>
        public string AccessTokenExpiresIn = string.Empty;
        public bool ProtectedJourney;
    }
}
