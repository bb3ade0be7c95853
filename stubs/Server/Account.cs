// Part of the stand-in for the app's remote services: the signed-in user's account on the API host's user service
// (details, name, phone numbers, addresses, delivery preferences, password, closing the account), answered from the
// user the bearer token names and changed there.
using System.Text.RegularExpressions;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.MyAccount;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    public static class Account
    {
        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet(Answer.PathOf(MyAccountUrl.GetUserDetails()), (HttpRequest request) =>
                WithUser(state, request, user => Answer.Json(Details(user))));

            app.MapPut(Answer.PathOf(MyAccountUrl.UpdateUserName()), async (HttpRequest request) =>
            {
                var body = await Answer.Body<UpdateNameRequestModel>(request);
                return WithUser(state, request, user =>
                {
                    if (string.IsNullOrWhiteSpace(body?.FirstName) || string.IsNullOrWhiteSpace(body.LastName))
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E400", "A first and a last name are needed.");
                    }
                    user.FirstName = body.FirstName.Trim();
                    user.LastName = body.LastName.Trim();
                    return Answer.Json(Details(user));
                });
            });

            app.MapPut(Answer.PathOf(MyAccountUrl.UpdatePhoneNumbers()), async (HttpRequest request) =>
            {
                var body = await Answer.Body<UpdatePhoneNumberRequestModel>(request);
                return WithUser(state, request, user =>
                {
                    if (body == null || !IsPhoneNumberOrEmpty(body.MobileNumber) || !IsPhoneNumberOrEmpty(body.HomeNumber))
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E400", "That is not a phone number.");
                    }
                    user.MobileNumber = NullIfBlank(body.MobileNumber);
                    user.HomeNumber = NullIfBlank(body.HomeNumber);
                    return Answer.Json(new UpdatePhoneNumberResponseModel());
                });
            });

            app.MapGet(Answer.PathOf(MyAccountUrl.GetAddresses()), (HttpRequest request) =>
                WithUser(state, request, user => Answer.Json(user.Addresses)));

            app.MapPut(Answer.PathOf(MyAccountUrl.GetAddresses()) + "/{addressId:int}", async (HttpRequest request, int addressId) =>
            {
                var body = await Answer.Body<UserAddressModel>(request);
                return WithUser(state, request, user =>
                {
                    var index = user.Addresses.FindIndex(x => x.ID == addressId);
                    if (index < 0)
                    {
                        return Answer.Error(StatusCodes.Status404NotFound, "E404", "The account has no address " + addressId + ".");
                    }
                    if (body == null || string.IsNullOrWhiteSpace(body.PostCode))
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E400", "An address needs a postcode.");
                    }
                    body.ID = addressId;
                    user.Addresses[index] = body;
                    return Answer.Json(new UpdateAddressResponseModel());
                });
            });

            // An account that has set no preference answers the code the app reads as that.
            app.MapGet(Answer.PathOf(MyAccountUrl.DeliveryPreferencesUrl()), (HttpRequest request) =>
                WithUser(state, request, user => user.DeliveryPreferences.Count == 0
                    ? Answer.Error(StatusCodes.Status404NotFound, DeliveryPreferenceHelper.PreferenceNotSetErrorCode, "No delivery preference is set.")
                    : Answer.Json(new DeliveryPreferenceTopModel { DeliveryPreferenceModel = user.DeliveryPreferences })));

            // A preference replaces the one of its type and subtype; the time it is sent is the customer's consent.
            app.MapPut(Answer.PathOf(MyAccountUrl.DeliveryPreferenceUrl()), async (HttpRequest request) =>
            {
                var body = await Answer.Body<DeliveryPreferenceModel>(request);
                return WithUser(state, request, user =>
                {
                    if (PreferenceError(body, user) is { } error)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E400", error);
                    }
                    var kept = user.DeliveryPreferences.FirstOrDefault(x => SameText(x.Type, body.Type) && SameText(x.Subtype, body.Subtype));
                    var preference = new DeliveryPreferenceModel
                    {
                        Id = kept?.Id ?? (user.DeliveryPreferences.Select(x => int.TryParse(x.Id, out var id) ? id : 0).DefaultIfEmpty().Max() + 1).ToString(),
                        Type = body.Type,
                        Subtype = body.Subtype,
                        Value = body.Value.Trim(),
                        Instructions = NullIfBlank(body.Instructions),
                        ConsentDate = DateTime.UtcNow.ToString("o")
                    };
                    user.DeliveryPreferences.Remove(kept);
                    user.DeliveryPreferences.Add(preference);
                    return Answer.Json(preference);
                });
            });

            app.MapDelete(Answer.PathOf(MyAccountUrl.DeliveryPreferenceUrl()) + "/{id}", (HttpRequest request, string id) =>
                WithUser(state, request, user => user.DeliveryPreferences.RemoveAll(x => x.Id == id) == 0
                    ? Answer.Error(StatusCodes.Status404NotFound, "E404", "The account has no delivery preference " + id + ".")
                    : Answer.Json(new DeliveryPreferenceTopModel { DeliveryPreferenceModel = user.DeliveryPreferences })));

            // A wrong current password is the code the app reads as that.
            app.MapPut(Answer.PathOf(MyAccountUrl.ChangePassword()), async (HttpRequest request) =>
            {
                var body = await Answer.Body<ChangePasswordRequestModel>(request);
                return WithUser(state, request, user =>
                {
                    if (body == null || body.CurrentPassword != user.Password)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E1315", "The current password is not right.");
                    }
                    if (string.IsNullOrEmpty(body.NewPassword) || body.NewPassword.Length < 8)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E400", "The new password needs at least 8 characters.");
                    }
                    user.Password = body.NewPassword;
                    return Answer.Json(new DeleteAccountAndChangePasswordResponseModel());
                });
            });

            // Closing the account takes its password; the user's tokens end with it.
            app.MapDelete(Answer.PathOf(MyAccountUrl.DeleteAccount()), async (HttpRequest request) =>
            {
                var body = await Answer.Body<DeleteAccountRequestModel>(request);
                return WithUser(state, request, user =>
                {
                    if (body == null || body.Password != user.Password)
                    {
                        return Answer.Error(StatusCodes.Status401Unauthorized, "E1396", "The password is not right.");
                    }
                    state.Users.Remove(user);
                    foreach (var token in state.RefreshTokens.Where(x => x.Value == user.Guid).Select(x => x.Key).ToList())
                    {
                        state.RefreshTokens.Remove(token);
                    }
                    foreach (var issued in state.AccessTokens.Values.Where(x => x.UserGuid == user.Guid))
                    {
                        issued.Expires = DateTime.MinValue;
                    }
                    return Answer.Json(new DeleteAccountAndChangePasswordResponseModel());
                });
            });
        }


        /// <summary>The answer for the request's signed-in user, made under Gate; 401 when the token names none.</summary>
        private static IResult WithUser(ServerState state, HttpRequest request, Func<User, IResult> answer)
        {
            var user = state.SignedInUser(request);
            if (user == null)
            {
                return Answer.Error(StatusCodes.Status401Unauthorized, "E401", "The request has no valid access token.");
            }
            lock (state.Gate)
            {
                return answer(user);
            }
        }

        private static UserDetailsResponseModel Details(User user)
        {
            return new UserDetailsResponseModel
            {
                FirstName = user.FirstName,
                LastName = user.LastName,
                Email = user.Email,
                MobileNumber = user.MobileNumber,
                HomeNumber = user.HomeNumber
            };
        }

        /// <summary>
        /// Why the preference can't be kept, or null: it needs a kind and a value; a safe place (other than opting out)
        /// needs an address where one is offered, a description and instructions of the lengths the app allows, and no bin.
        /// </summary>
        private static string PreferenceError(DeliveryPreferenceModel preference, User user)
        {
            if (preference == null || (string.IsNullOrWhiteSpace(preference.Type) && string.IsNullOrWhiteSpace(preference.Subtype)) || string.IsNullOrWhiteSpace(preference.Value))
            {
                return "A delivery preference needs a type and a value.";
            }
            if (!DeliveryPreferenceHelper.IsSafeplacePreference(preference) || DeliveryPreferenceHelper.IsOptOut(preference.Value))
            {
                return null;
            }
            var address = user.Addresses.FirstOrDefault(x => x.IsPrimary) ?? user.Addresses.FirstOrDefault();
            if (address == null || DeliveryPreferenceHelper.GetSafeplaceStatus(address.Dps, address.DpsFlag) != SafePlaceStatus.SafeplaceAvailable)
            {
                return "A safe place can't be set for the account's address.";
            }
            if (preference.Value.Trim().Length > DeliveryPreferenceHelper.SafeplaceDescriptionMaxLength || (preference.Instructions?.Trim().Length ?? 0) > DeliveryPreferenceHelper.SafeplaceInstructionsMaxLength)
            {
                return "The safe place's description or instructions are too long.";
            }
            return DeliveryPreferenceHelper.SafePlaceDescriptionHasBins(preference.Value, preference.Instructions) ? "A bin is not a safe place." : null;
        }

        private static bool SameText(string a, string b) => string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);

        private static bool IsPhoneNumberOrEmpty(string number) => string.IsNullOrWhiteSpace(number) || Regex.IsMatch(number.Trim(), PersonalDetailsHelper.PhoneNumberPattern);

        private static string NullIfBlank(string value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();
    }
}
