/*
 * Maps a status from account management calls to a NetworkError under the "ManageAccount" journey,
 * and gives each status-specific error a user-facing message. The message is held in a static
 * field. Each call first resets that field to the generic "something went wrong" text, so a value
 * chosen in one call does not carry into the next sequential call. For 400 with E1315 and 401 with
 * E1396, the message depends on whether the request URL is the change-password URL. Statuses
 * outside the switch fall back to the general error.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Extension;
using Library.SelveTor.Portable.Network;
using ApiUrls = Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public class TorvarelMyAccountError
{
    private const string journey = "ManageAccount";

    public class Network
    {
        public static NetworkError GetNetworkErrorModel(
            HttpStatusCodeType? httpStatusCode = null,
            string? errorCode = null,
            string? url = null)
        {
            NetworkError? result = null;
            message = StringResource.something_went_wrong_;
            if (httpStatusCode != null)
            {
                switch (httpStatusCode)
                {
                    case HttpStatusCodeType.BadRequest_400:
                        if (!string.IsNullOrEmpty(errorCode) && errorCode.Equals("E1315", StringComparison.OrdinalIgnoreCase))
                        {
                            // The URL must equal ChangePassword() apart from case; any other, null
                            // or blank URL takes the else text. E1315 itself is matched ignoring
                            // case, and any other 400 code keeps the generic message.
                            if (!string.IsNullOrWhiteSpace(url) && string.Equals(url, ApiUrls.MyAccountUrl.ChangePassword(), StringComparison.OrdinalIgnoreCase))
                            {
                                message = StringResource.your_current_password_does_not_match_our_records;
                            }
                            else
                            {
                                message = StringResource.something_went_wrong_please_;
                            }
                        }
                        result = NetworkError.BuildHttpError400BadRequest(journey, 1, errorCode, message: message);
                        break;

                    case HttpStatusCodeType.AuthorisationFailure_401:
                        // This is the same URL test as the 400 branch, keyed on E1396 instead. The
                        // 401 builder is used whichever text is chosen.
                        if (!string.IsNullOrEmpty(errorCode) && errorCode.Equals("E1396", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!string.IsNullOrWhiteSpace(url) && string.Equals(url, ApiUrls.MyAccountUrl.ChangePassword(), StringComparison.OrdinalIgnoreCase))
                            {
                                message = StringResource.your_current_password_does_not_match_our_records;
                            }
                            else
                            {
                                message = StringResource.something_went_wrong_please_;
                            }
                        }
                        result = NetworkError.BuildHttpError401LoginExpired(journey, 2, errorCode, message: message);
                        break;

                    case HttpStatusCodeType.ResourceNotFound_404:
                        result = NetworkError.BuildHttpError404NotFound(journey, 3, errorCode, message: message);
                        break;

                    case HttpStatusCodeType.IncorrectHttpOperation_405:
                        result = NetworkError.BuildHttpError405NotAllowed(journey, 5, errorCode, message: message);
                        break;

                    case HttpStatusCodeType.TooManyRequests_429:

                        // Unlike the other cases, the 429 builder takes no per-case number.
                        result = NetworkError.BuildHttpError429TooManyRequests(journey, errorCode, message: message);
                        break;

                    case HttpStatusCodeType.InternalServerError_500:
                        result = NetworkError.BuildHttpError500InternalServer(journey, 4, errorCode, message: message);
                        break;

                    case HttpStatusCodeType.ServiceUnavailable_503:
                        result = NetworkError.BuildHttpError503ServiceUnavailable(journey, 7, errorCode, message: message);
                        break;
                }
            }
            // Unlike every case above, the fallback passes no message argument.
            result ??= NetworkError.BuildErrorGeneral(journey, 8, errorCode);

            return result;
        }

        /// <summary>
        /// Shared by every call, and overwritten at the start of each call before any branch reads
        /// it.
        /// </summary>
        private static string message = string.Empty;
    }
}
