using System;
using System.Net.Http;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Storage;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    /// <summary>
    /// Token Helper
    /// 
    /// Used to validate tokens stored
    /// to validate token on application startup
    /// </summary>
    public static class TokenHelper
    {
        /// <summary>
        /// How long until we can consider the Access Token is 
        /// considered invalid
        /// </summary>
        public static double AccessTokenLifeTimeHours = 1.9;

        /// <summary>
        /// How long until we can consider the Refresh Token is considered 
        /// invalid
        /// </summary>
        public static int RefreshTokenLifeTimeDays = 364;

        /// <summary>
        /// Returns a bool identifying if the AccessToken has Expired
        /// according to the LifeTime defined above
        /// </summary>
        /// <returns></returns>
        public static bool IsAccessTokenValid(string accessToken, DateTime accessTokenDateTime, string accessTokenExpiresIn = null)
        {
            if (String.IsNullOrEmpty(accessToken)) 
                return false;

            // With a lifetime of 1.9 hours, a token issued at 10:00 stops counting as valid at
            // 11:54. An expires-in value in seconds, when given, replaces that lifetime.
            var thresholdDate = double.TryParse(accessTokenExpiresIn, out var expiresInSeconds)
                ? accessTokenDateTime.AddSeconds(expiresInSeconds)
                : accessTokenDateTime.AddHours(AccessTokenLifeTimeHours);

            // This compares against local time, so the stored date must be local time too.
            // Validity ends exactly at the threshold.
            return DateTime.Compare(DateTime.Now, thresholdDate) < 0;
        }

        /// <summary>
        /// Returns a bool identifying if the RefreshToken has Expired
        /// according to the LifeTime defined above
        /// </summary>
        /// <returns></returns>
        public static bool IsRefreshTokenValid(string refreshToken, DateTime loginDateTime)
        {
            if (String.IsNullOrEmpty(refreshToken))
                return false;

            // A login at day 0 stays valid until the same time of day 364 days later.
            var thresholdDate = loginDateTime.AddDays(RefreshTokenLifeTimeDays);

            return DateTime.Compare(DateTime.Now, thresholdDate) < 0;
        }

        /// <summary>
        /// Returns a boolean identifying if the user had previously logged in 
        /// and there is a refresh token stored 
        /// </summary>
        /// <returns></returns>
        public static bool IsUserLoggedIn(string refreshToken)
        {
            return !String.IsNullOrEmpty(refreshToken);
        }

        /// <summary>
        /// Should Refresh the access token if it 
        /// has Expired
        /// </summary>
        /// <param name="refreshToken"></param>
        /// <param name="loginDateTime"></param>
        /// <param name="hasTickedKeepMeLoggedIn"></param>
        public static bool ShouldRefreshAccessToken(string refreshToken, DateTime loginDateTime, bool hasTickedKeepMeLoggedIn)
        {
            var isRefreshTokenValid = IsRefreshTokenValid(refreshToken, loginDateTime);
            // Even with a valid refresh token, no refresh happens unless keep-me-logged-in was
            // ticked.
            return isRefreshTokenValid && hasTickedKeepMeLoggedIn;
        }
    }
}
