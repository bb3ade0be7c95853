// Part of the stand-in for the app's remote services: sign-in, a plain stand-in. /login/v1/tokens (on the API host
// and the protected one) gives a device's guest tokens, a seed user's tokens for the right password, and new tokens
// for a refresh token.
using System.Security.Cryptography;
using Library.SelveTor.Portable.Models.Login;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>A user of the seed's "users".</summary>
    public sealed class User
    {
        public string Guid { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }

    /// <summary>An access token given out: a user's (with the user's guid) or a guest's (with its scope).</summary>
    public sealed class IssuedToken
    {
        public string UserGuid { get; set; }

        public string Scope { get; set; }

        public DateTime Expires { get; set; }
    }

    /// <summary>The seed's "signIn": how long the tokens given out last.</summary>
    public sealed class SignInSettings
    {
        public int AccessTokenSeconds { get; set; } = 3600;

        public int AnonymousTokenSeconds { get; set; } = 300;
    }

    public sealed partial class ServerState
    {
        public List<User> Users { get; private set; }

        public SignInSettings SignInSettings { get; private set; }

        /// <summary>The access tokens given out, by token.</summary>
        public Dictionary<string, IssuedToken> AccessTokens { get; } = new Dictionary<string, IssuedToken>();

        /// <summary>The refresh tokens given out, with the guid of their user.</summary>
        public Dictionary<string, string> RefreshTokens { get; } = new Dictionary<string, string>();

        private void LoadSignIn()
        {
            Users = Seed.Read<List<User>>("users") ?? new List<User>();
            SignInSettings = Seed.Read<SignInSettings>("signIn") ?? new SignInSettings();
        }

        /// <summary>The user whose unexpired access token the request carries (Authorization: Bearer), else null.</summary>
        public User SignedInUser(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            var token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            lock (Gate)
            {
                return token != null && AccessTokens.TryGetValue(token, out var issued) && issued.UserGuid != null && issued.Expires > DateTime.UtcNow
                    ? Users.FirstOrDefault(x => x.Guid == issued.UserGuid)
                    : null;
            }
        }
    }

    public static class SignIn
    {
        /// <summary>The body of any token request: a log-in's, a refresh's or a guest's fields.</summary>
        private sealed class TokenRequest
        {
            public string Email { get; set; }

            public string Password { get; set; }

            public string RefreshToken { get; set; }

            public string DeviceId { get; set; }

            public string Scope { get; set; }
        }

        public static void Map(WebApplication app, ServerState state)
        {
            app.MapPost("/login/v1/tokens", async (HttpRequest request) =>
            {
                var body = await Answer.Body<TokenRequest>(request);
                if (body == null)
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E400", "The request has no readable body.");
                }
                if (body.Email != null || body.Password != null)
                {
                    return LogIn(state, body);
                }
                if (body.RefreshToken != null)
                {
                    return Refresh(state, body);
                }
                return Guest(state, body);
            });
        }

        private static IResult LogIn(ServerState state, TokenRequest body)
        {
            lock (state.Gate)
            {
                var user = state.Users.FirstOrDefault(x => string.Equals(x.Email, body.Email?.Trim(), StringComparison.OrdinalIgnoreCase));
                if (user == null || user.Password != body.Password)
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The e-mail address or password is not right.");
                }

                var refreshToken = NewToken();
                state.RefreshTokens[refreshToken] = user.Guid;
                return Answer.Json(new LoginResultModel
                {
                    AccessToken = NewAccessToken(state, user.Guid, null, state.SignInSettings.AccessTokenSeconds),
                    RefreshToken = refreshToken,
                    TokenType = "Bearer",
                    ExpiresIn = state.SignInSettings.AccessTokenSeconds.ToString(),
                    Guid = user.Guid
                });
            }
        }

        private static IResult Refresh(ServerState state, TokenRequest body)
        {
            lock (state.Gate)
            {
                if (!state.RefreshTokens.TryGetValue(body.RefreshToken, out var guid) || state.Users.All(x => x.Guid != guid))
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E1396", "The sign-in has expired.");
                }

                return Answer.Json(new RefreshTokenResultModel
                {
                    AccessToken = NewAccessToken(state, guid, null, state.SignInSettings.AccessTokenSeconds),
                    TokenType = "Bearer",
                    ExpiresIn = state.SignInSettings.AccessTokenSeconds.ToString(),
                    Guid = guid
                });
            }
        }

        private static IResult Guest(ServerState state, TokenRequest body)
        {
            if (string.IsNullOrWhiteSpace(body.DeviceId))
            {
                return Answer.Error(StatusCodes.Status400BadRequest, "E400", "A guest token needs the device's id.");
            }

            lock (state.Gate)
            {
                return Answer.Json(new AnonLoginResultModel
                {
                    AccessToken = NewAccessToken(state, null, body.Scope, state.SignInSettings.AnonymousTokenSeconds),
                    ExpiresIn = state.SignInSettings.AnonymousTokenSeconds
                });
            }
        }

        /// <summary>Gives out an access token for the user, or for a guest with the scope. Called under Gate.</summary>
        private static string NewAccessToken(ServerState state, string userGuid, string scope, int seconds)
        {
            var token = NewToken();
            state.AccessTokens[token] = new IssuedToken { UserGuid = userGuid, Scope = scope, Expires = DateTime.UtcNow.AddSeconds(seconds) };
            return token;
        }

        private static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        }
    }
}
