using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Shared.Encryption;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class LoginTokenTests : DeviceScope
    {
        private readonly KeyChainHelper keyChain = new KeyChainHelper();

        /// <summary>
        /// ExpiresIn is a string of seconds.
        /// </summary>
        private static LoginResultModel LoginResult() => new LoginResultModel
        {
            AccessToken = "access-1",
            RefreshToken = "refresh-1",
            TokenType = "Bearer",
            ExpiresIn = "3600",
            Guid = "user-guid-1"
        };

        [Fact]
        public void TokensSavedOnLoginAreSentWithRequestsAndCountAsFresh()
        {
            // No tokens are stored when a test starts, so the user counts as anonymous.
            Assert.True(LoginTokenHelper.IsAnonymousUser);

            LoginTokenHelper.SaveDetailsOnLogin(keyChain, LoginResult(), "someone@example.com");
            var model = LoginTokenHelper.CreateHttpHelperModel(keyChain, true, true, "client-id", "client-secret", false);

            Assert.False(LoginTokenHelper.IsAnonymousUser);
            Assert.Equal("access-1", model.AccessToken);
            Assert.Equal("Bearer", model.TokenType);
            Assert.Equal("refresh-1", model.RefreshToken);
            Assert.Equal("user-guid-1", model.Guid);
            Assert.Equal("3600", model.AccessTokenExpiresIn);
            // The stored issue and login times must read back as local times that the token checks accept.
            Assert.True(TokenHelper.IsAccessTokenValid(model.AccessToken, model.AccessTokenDateTime, model.AccessTokenExpiresIn));
            Assert.True(TokenHelper.ShouldRefreshAccessToken(model.RefreshToken, model.LoginDateTime, model.HasTickedKeepMeLoggedIn));
        }

        [Fact]
        public void ClearingAllTokensSignsOutAndDropsAnonymousTokensButKeepsBiometricEmail()
        {
            LoginTokenHelper.SaveDetailsOnLogin(keyChain, LoginResult(), "someone@example.com");
            // Anonymous expiries are stored as local DateTime strings.
            LoginTokenHelper.AddAnonToken(keyChain, AnonTokenType.UiTracking, "anon-tracking", DateTime.Now.AddHours(1).ToString());
            LoginTokenHelper.AddAnonToken(keyChain, AnonTokenType.AnonStampValidate, "anon-stamps", DateTime.Now.AddHours(1).ToString());
            // This key is stored apart from the login keys and must survive ClearAllTokenKeys.
            keyChain.AddKeyChainValue("EmailBiometricsAuth", "someone@example.com");

            LoginTokenHelper.ClearAllTokenKeys(keyChain);

            Assert.True(LoginTokenHelper.IsAnonymousUser);
            var model = LoginTokenHelper.CreateHttpHelperModel(keyChain, true, false, "client-id", null, false);
            Assert.Null(model.AccessToken);
            Assert.Null(model.Guid);
            // A missing entry reads back with a null Key.
            Assert.Null(keyChain.GetKeyChainValue("EmailAuth").Key);
            Assert.Null(LoginTokenHelper.GetAnonToken(keyChain, AnonTokenType.UiTracking));
            Assert.Null(LoginTokenHelper.GetAnonToken(keyChain, AnonTokenType.AnonStampValidate));
            Assert.Equal("someone@example.com", keyChain.GetKeyChainValue("EmailBiometricsAuth").Key);
        }

        [Fact]
        public void AnonymousTokenIsKeptPerTypeWithItsExpiry()
        {
            // The expiry is fixed to whole seconds because ToString drops fractions of a second. A
            // DateTime.Now value would not compare equal after the round trip.
            var expiry = new DateTime(2031, 5, 6, 7, 8, 9);

            LoginTokenHelper.AddAnonToken(keyChain, AnonTokenType.PennyBlack, "first", DateTime.Now.ToString());
            // A second token of the same type replaces the first, along with its expiry.
            LoginTokenHelper.AddAnonToken(keyChain, AnonTokenType.PennyBlack, "second", expiry.ToString());

            var token = LoginTokenHelper.GetAnonToken(keyChain, AnonTokenType.PennyBlack);
            Assert.Equal("second", token.Value);
            Assert.Equal(expiry, token.ExpirationTime);
            Assert.Null(LoginTokenHelper.GetAnonToken(keyChain, AnonTokenType.SenderLogos));
            // An anonymous token does not make the user signed in.
            Assert.True(LoginTokenHelper.IsAnonymousUser);
        }

        [Fact]
        public void RefreshKeepsTheNewAccessTokenWithItsLifetimeAndLeavesTheSignIn()
        {
            LoginTokenHelper.SaveDetailsOnLogin(keyChain, LoginResult(), "someone@example.com");
            var madeEarlier = LoginTokenHelper.CreateHttpHelperModel(keyChain, true, true, null, null, false);
            var loggedInAt = madeEarlier.LoginDateTime;

            LoginTokenHelper.SaveDetailsOnRefresh(keyChain, new RefreshTokenResultModel { AccessToken = "access-2", TokenType = "Bearer", ExpiresIn = "60", Guid = "user-guid-1" });
            // The existing model is updated in place, without building a new one.
            LoginTokenHelper.UpdateHttpHelperModel(keyChain, madeEarlier);

            Assert.Equal("access-2", madeEarlier.AccessToken);
            Assert.Equal("60", madeEarlier.AccessTokenExpiresIn);
            // The refresh response carries no refresh token, so the one from login is kept. The
            // login time is kept too, so the year-long sign-in is not extended.
            Assert.Equal("refresh-1", madeEarlier.RefreshToken);
            Assert.Equal(loggedInAt, LoginTokenHelper.CreateHttpHelperModel(keyChain, true, true, null, null, false).LoginDateTime);
            Assert.False(LoginTokenHelper.IsAnonymousUser);
            Assert.True(TokenHelper.IsAccessTokenValid(madeEarlier.AccessToken, madeEarlier.AccessTokenDateTime, madeEarlier.AccessTokenExpiresIn));
        }

        [Theory]
        // The token's own lifetime in seconds, when it has one, else 1.9 hours (6840 s).
        [InlineData("access", -59, "60", true)]
        [InlineData("access", -61, "60", false)]
        [InlineData("access", -6800, null, true)]
        [InlineData("access", -6900, null, false)]
        [InlineData("access", -6900, "not a number", false)]
        [InlineData("", 0, "60", false)]
        public void AccessTokenHoldsForItsLifetime(string accessToken, int issuedSecondsAgo, string expiresIn, bool valid)
        {
            Assert.Equal(valid, TokenHelper.IsAccessTokenValid(accessToken, DateTime.Now.AddSeconds(issuedSecondsAgo), expiresIn));
        }

        [Theory]
        // A refresh token holds 364 days from the log in, and only refreshes for a user who chose to stay logged in.
        [InlineData("refresh", 363, true, true, true)]
        [InlineData("refresh", 365, true, false, false)]
        [InlineData("refresh", 1, false, true, false)]
        [InlineData("", 1, true, false, false)]
        public void RefreshTokenRenewsTheSignInForAYear(string refreshToken, int loggedInDaysAgo, bool keepMeLoggedIn, bool valid, bool refreshes)
        {
            var loginDateTime = DateTime.Now.AddDays(-loggedInDaysAgo);

            Assert.Equal(valid, TokenHelper.IsRefreshTokenValid(refreshToken, loginDateTime));
            Assert.Equal(refreshes, TokenHelper.ShouldRefreshAccessToken(refreshToken, loginDateTime, keepMeLoggedIn));
        }
    }
}
