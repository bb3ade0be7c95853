// Part of the stand-in for the app's remote services: registration on the API host's user service. Creating a user
// keeps the details with a verification token and "sends" the verification e-mail by writing its link to the output;
// the link's token verifies the e-mail address, and completing the registration with a password makes the account.
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>A registration waiting for its e-mail address to be verified and its password to be chosen.</summary>
    public sealed class PendingRegistration
    {
        public string Uuid { get; set; }

        public NewUserRequestBody Details { get; set; }

        public bool Verified { get; set; }

        /// <summary>The activation e-mail's link, as the server wrote it.</summary>
        public string Link { get; set; }

        public DateTime Expires { get; set; }
    }

    public sealed partial class ServerState
    {
        /// <summary>The registrations not completed yet, by their verification token.</summary>
        public Dictionary<string, PendingRegistration> Registrations { get; } = new Dictionary<string, PendingRegistration>();

        /// <summary>The unexpired registration of the token, else null. Called under Gate.</summary>
        internal PendingRegistration FindRegistration(string uuid)
        {
            return uuid != null && Registrations.TryGetValue(uuid, out var pending) && pending.Expires > DateTime.UtcNow ? pending : null;
        }
    }

    public static class Registration
    {
        /// <summary>How long the verification link works.</summary>
        private static readonly TimeSpan LinkLifetime = TimeSpan.FromDays(1);

        /// <summary>The marker in front of the verification token, which the app looks for in the link.</summary>
        private const string TokenMarker = "RMAPP";

        public static void Map(WebApplication app, ServerState state)
        {
            app.MapPost(new Uri(UserUrl.CreateNewUser()).AbsolutePath, async (HttpRequest request) =>
            {
                var details = await Answer.Body<NewUserRequestBody>(request);
                if (details == null || !Utilities.IsValidEmail(details.Email) || string.IsNullOrWhiteSpace(details.FirstName) || string.IsNullOrWhiteSpace(details.LastName))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E400", "An e-mail address, a first name and a last name are needed.");
                }

                var email = details.Email.Trim();
                var pending = new PendingRegistration { Uuid = Guid.NewGuid().ToString(), Details = details, Expires = DateTime.UtcNow.Add(LinkLifetime) };
                var site = new Uri(RegistrationUrl.GetUrl()).GetLeftPart(UriPartial.Authority);
                pending.Link = site + DeepLinkHelper.SignUpEmailConfirmationPath + Guid.NewGuid().ToString("N") + "/" + Uri.EscapeDataString(TokenMarker + "/" + pending.Uuid);
                lock (state.Gate)
                {
                    if (state.Users.Any(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)))
                    {
                        return Answer.Error(StatusCodes.Status409Conflict, "E409", "An account with this e-mail address already exists.");
                    }

                    // Registering the address again replaces the earlier registration and its link.
                    foreach (var earlier in state.Registrations.Values.Where(x => string.Equals(x.Details.Email?.Trim(), email, StringComparison.OrdinalIgnoreCase)).ToList())
                    {
                        state.Registrations.Remove(earlier.Uuid);
                    }
                    state.Registrations[pending.Uuid] = pending;
                }

                Console.WriteLine("[server] e-mail to " + email + ": confirm your e-mail address at " + pending.Link);
                return Answer.Json(new RegistrationResponse());
            });

            // The token is the link's, from its marker on: RMAPP/{uuid}.
            app.MapPut(new Uri(UserUrl.VerifyEmail(string.Empty)).AbsolutePath + "{**token}", (string token) =>
            {
                var parts = token.Split('/');
                lock (state.Gate)
                {
                    var pending = parts.Length >= 2 && parts[0] == TokenMarker ? state.FindRegistration(parts[1]) : null;
                    if (pending == null)
                    {
                        return Answer.Error(StatusCodes.Status404NotFound, "E404", "The verification link is not known or has expired.");
                    }
                    pending.Verified = true;
                    return Answer.Json(new RegistrationResponse());
                }
            });

            app.MapPost(new Uri(UserUrl.CompleteRegistration()).AbsolutePath, async (HttpRequest request) =>
            {
                var body = await Answer.Body<CompleteRegistrationRequestBody>(request);
                lock (state.Gate)
                {
                    var pending = state.FindRegistration(body?.Uuid);
                    if (pending == null || !pending.Verified)
                    {
                        return Answer.Error(StatusCodes.Status404NotFound, "E404", "There is no verified registration for this token.");
                    }
                    if (string.IsNullOrWhiteSpace(body.Password) || body.Password.Length < 8)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E400", "The password needs at least 8 characters.");
                    }
                    if (state.Users.Any(x => string.Equals(x.Email, pending.Details.Email.Trim(), StringComparison.OrdinalIgnoreCase)))
                    {
                        return Answer.Error(StatusCodes.Status409Conflict, "E409", "An account with this e-mail address already exists.");
                    }

                    var details = pending.Details;
                    var user = new User
                    {
                        Guid = Guid.NewGuid().ToString(),
                        Email = details.Email.Trim(),
                        Password = body.Password,
                        FirstName = details.FirstName.Trim(),
                        LastName = details.LastName.Trim(),
                        MobileNumber = details.MobileNumber
                    };
                    if (details.Address != null)
                    {
                        details.Address.ID = 1;
                        details.Address.IsPrimary = true;
                        details.Address.IsDefault = true;
                        user.Addresses.Add(details.Address);
                    }
                    state.Users.Add(user);
                    state.Registrations.Remove(pending.Uuid);
                    return Answer.Json(new RegistrationResponse());
                }
            });
        }
    }
}
