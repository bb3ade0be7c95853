// Part of the stand-in for the app's remote services: sign-in, a plain stand-in. /login/v1/tokens (on the API host
// and the protected one) gives a device's guest tokens, a user's tokens for the right password, and new tokens for a
// refresh token; the web site's password-reset form takes a user's e-mail address.
using System.Security.Cryptography;
using System.Text;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace SelveTor.Server
{
    /// <summary>A user of the seed's "users", or one who registered since.</summary>
    public sealed class User
    {
        public string Guid { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MobileNumber { get; set; }

        public string HomeNumber { get; set; }

        /// <summary>The account's addresses, in the app's model; the first is the primary one.</summary>
        public List<UserAddressModel> Addresses { get; set; } = new List<UserAddressModel>();

        /// <summary>The delivery preferences the user has set, in the app's model.</summary>
        public List<DeliveryPreferenceModel> DeliveryPreferences { get; set; } = new List<DeliveryPreferenceModel>();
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

        /// <summary>Signs the tokens given out, so that a server started again on the same users still knows them.</summary>
        internal byte[] TokenKey { get; private set; }

        private void LoadSignIn()
        {
            Users = Seed.Read<List<User>>("users") ?? new List<User>();
            SignInSettings = Seed.Read<SignInSettings>("signIn") ?? new SignInSettings();
            TokenKey = SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("\n", Users.Select(x => x.Guid + " " + x.Password))));
        }

        /// <summary>
        /// The access token as given out: from those given out since the start, else read from the token itself when it
        /// carries this server's signature (one given out before the server was started again). Called under Gate.
        /// </summary>
        internal IssuedToken FindAccessToken(string token)
        {
            if (token == null)
            {
                return null;
            }
            if (!AccessTokens.TryGetValue(token, out var issued) && SignIn.Read(this, token, "access") is { } fields)
            {
                issued = new IssuedToken { UserGuid = NullIfEmpty(fields[1]), Scope = NullIfEmpty(fields[2]), Expires = new DateTime(long.Parse(fields[3]), DateTimeKind.Utc) };
                AccessTokens[token] = issued;
            }
            return issued;
        }

        /// <summary>The guid of the refresh token's user, as FindAccessToken finds it; null for an unknown token. Called under Gate.</summary>
        internal string FindRefreshToken(string token)
        {
            if (token == null)
            {
                return null;
            }
            if (!RefreshTokens.TryGetValue(token, out var guid) && SignIn.Read(this, token, "refresh") is { } fields)
            {
                guid = fields[1];
                RefreshTokens[token] = guid;
            }
            return guid;
        }

        private static string NullIfEmpty(string value) => value.Length == 0 ? null : value;

        /// <summary>The user whose unexpired access token the request carries (Authorization: Bearer), else null.</summary>
        public User SignedInUser(HttpRequest request)
        {
            lock (Gate)
            {
                return FindAccessToken(BearerToken(request)) is { } issued && issued.UserGuid != null && issued.Expires > DateTime.UtcNow
                    ? Users.FirstOrDefault(x => x.Guid == issued.UserGuid)
                    : null;
            }
        }

        /// <summary>Whether the request carries an unexpired access token that the server gave out, a user's or a guest's.</summary>
        public bool HasValidToken(HttpRequest request)
        {
            lock (Gate)
            {
                return FindAccessToken(BearerToken(request)) is { } issued && issued.Expires > DateTime.UtcNow;
            }
        }

        private static string BearerToken(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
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

            // The web site's form: a page that says the e-mail was sent, for a user's address; the form again with
            // its error for any other.
            app.MapPost(new Uri(ResetPasswordUrl.GetUrl()).AbsolutePath, async (HttpRequest request) =>
            {
                var email = request.HasFormContentType ? (await request.ReadFormAsync())["email"].ToString().Trim() : string.Empty;
                bool known;
                lock (state.Gate)
                {
                    known = email.Length > 0 && state.Users.Any(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
                }
                if (known)
                {
                    Console.WriteLine("[server] e-mail to " + email + ": choose a new password on the web site");
                }
                return Results.Content(known
                    ? "<html><body><h1>New password request email sent</h1><p>Look in your inbox for a link to choose a new password.</p></body></html>"
                    : "<html><body><div class=\"form-error-header\">Error</div><p>Sorry, that e-mail address is not recognised.</p></body></html>", "text/html");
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

                var refreshToken = NewToken(state, "refresh", user.Guid, null, DateTime.MaxValue);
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
                var guid = state.FindRefreshToken(body.RefreshToken);
                if (guid == null || state.Users.All(x => x.Guid != guid))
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
            var expires = DateTime.UtcNow.AddSeconds(seconds);
            var token = NewToken(state, "access", userGuid, scope, expires);
            state.AccessTokens[token] = new IssuedToken { UserGuid = userGuid, Scope = scope, Expires = expires };
            return token;
        }

        /// <summary>
        /// A token that says what it is (its kind, user, scope and expiry, with a random part) and carries the server's
        /// signature of that.
        /// </summary>
        private static string NewToken(ServerState state, string kind, string userGuid, string scope, DateTime expires)
        {
            var fields = string.Join("|", kind, userGuid, scope, expires.Ticks, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)));
            var payload = WebEncoders.Base64UrlEncode(Encoding.UTF8.GetBytes(fields));
            return payload + "." + WebEncoders.Base64UrlEncode(HMACSHA256.HashData(state.TokenKey, Encoding.UTF8.GetBytes(payload)));
        }

        /// <summary>The fields of a token of the kind that carries the server's signature, else null.</summary>
        internal static string[] Read(ServerState state, string token, string kind)
        {
            var parts = token.Split('.');
            if (parts.Length != 2 || parts[0].Length == 0 || parts[1] != WebEncoders.Base64UrlEncode(HMACSHA256.HashData(state.TokenKey, Encoding.UTF8.GetBytes(parts[0]))))
            {
                return null;
            }
            var fields = Encoding.UTF8.GetString(WebEncoders.Base64UrlDecode(parts[0])).Split('|');
            return fields.Length == 5 && fields[0] == kind && long.TryParse(fields[3], out _) ? fields : null;
        }
    }
}
