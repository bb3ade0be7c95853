/*
 * Builds the NetworkError values for the login journey. Client holds fixed validation errors and
 * an unauthorised error that can carry an attempts-remaining suffix. Network.GetNetworkErrorModel
 * chooses an error from the HTTP status and, when the code parses, from the error code as well.
 * When the code parses, it handles only 401 with 1396 or 7, and 503 with 1. When the code does not
 * parse, it handles only 500 and 429. Every other combination gives general error 6.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public abstract class TorvarelLoginError
    {
        #region Private Constants

        private const string journey = "Login";

        #endregion

        #region 1000-1999 Client Side Errors

        public class Client
        {
            #region General 1000-1849

            #region Login Errors 1000-1499

            /// <summary>
            /// Each read builds a new error. This one is tagged as a system error.
            /// </summary>
            public static NetworkError AccountLocked => NetworkError
                .BuildError(journey, 7, StringResource.error_you_have_reached_the_maximum_number_of_login_attempts, TorvarelErrorTypeCategory.SystemError);
            
            public static NetworkError RequiredEmailAndPassword => NetworkError
                .BuildError(journey, 8, StringResource.error_please_enter_an_email_address_and_password_and_then_try_again);

            public static NetworkError InvalidEmail => NetworkError
                .BuildError(journey, 9, StringResource.error_invalid_email_address);

            public static NetworkError RequiredPassword => NetworkError
                .BuildError(journey, 10, StringResource.error_required_password);

            /// <summary>
            /// Appends a space and the attempts text only when that text has visible characters. "2
            /// attempts left" gives the base message + " 2 attempts left", while null or whitespace
            /// gives the base message alone.
            /// </summary>
            public static NetworkError LoginUnauthorisedWithAttempts(string attemptsRemaining) => NetworkError
                .BuildError(journey, 3, StringResource.error_http_401_login_unauthorised + (!string.IsNullOrWhiteSpace(attemptsRemaining) ? " " + attemptsRemaining : string.Empty), TorvarelErrorTypeCategory.SystemError);
            #endregion
            #endregion
        }
        #endregion

        #region 2000-2999 Network Errors

        public class Network
        {
            #region HTTP 401 Unauthorized

            /// <summary>
            /// Private so callers either go through GetNetworkErrorModel with a code or use the
            /// public properties below, which have none.
            /// </summary>
            private static NetworkError BuildHttp401LoginExpired(string errorCode) => NetworkError
                .BuildError(journey, 1, StringResource.error_http_401_login_expired, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

            private static NetworkError BuildHttp401LoginUnauthorised(string errorCode) => NetworkError
                .BuildError(journey, 2, StringResource.error_http_401_login_unauthorised, TorvarelErrorTypeCategory.SystemError, errorCode);

            /// <summary>
            /// Builds a new expired error on each read, with a null error code.
            /// </summary>
            public static NetworkError Http401LoginExpired => BuildHttp401LoginExpired(null);

            public static NetworkError Http401LoginUnauthorised => BuildHttp401LoginUnauthorised(null);

            public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
            {
                // Convert the error code into an id
                if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out var errorId))
                {
                    // Reached only when the code parsed as a number after lowercasing and trimming
                    // leading 'e' characters.
                    switch (httpStatusCode)
                    {
                        // http 401 Unauthorized
                        case HttpStatusCodeType.AuthorisationFailure_401:
                            switch (errorId)
                            {
                                case 1396: // WEB_PRE_PAY_USER_EXPIRED
                                    return BuildHttp401LoginExpired(errorCode);
                                case 7: // ACCOUNT LOCKED
                                    return BuildHttp401LoginUnauthorised(errorCode);
                            }
                            // Any other 401 code breaks out to the general error 6 at the end.
                            break;
                        case HttpStatusCodeType.ServiceUnavailable_503:
                            switch (errorId)
                            {
                                case 1: // SERVER_ERROR
                                    return NetworkError.BuildHttpError503ServiceUnavailable(journey, 5, errorCode);
                            }
                            break;
                    }
                }
                else
                {
                    // Only a missing or non-numeric code reaches here. A 500 or 429 with a numeric
                    // code is not handled above and ends as general error 6.
                    switch (httpStatusCode)
                    {
                        case HttpStatusCodeType.InternalServerError_500:
                            return NetworkError.BuildHttpError500InternalServer(journey, 4, errorCode);
                        case HttpStatusCodeType.TooManyRequests_429:
                            return NetworkError.BuildHttpError429TooManyRequests(journey, errorCode);
                    }
                }

                // Also covers a null status and any status or code pair not matched above.
                return NetworkError.BuildErrorGeneral(journey, 6, errorCode);
            }
            #endregion
        }
        #endregion
    }
}
