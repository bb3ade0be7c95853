/*
 * Builds error records for analytics reporting, mostly through static factories that end in either
 * BuildError or the protected internal constructor. The factories form the reported code from a
 * journey plus a zero-padded sequence number and choose a category, which is SystemError for most
 * HTTP cases. ToString and GetErrorData then read that code back out. The two Firebase
 * constructors instead wrap a single upload or registration model and leave every other field at
 * its default. Instances share no state, and only Message, anonTokenType and RequestDateTime can
 * change after construction.
 */
using System.Collections.Generic;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.Firebase;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.Extensions;

namespace Library.SelveTor.Portable.Torvarel
{
    /// <summary>
    /// Describes a failure for analytics. The Firebase constructors set only their model, which
    /// leaves Title, Message and the codes null.
    /// </summary>
    public class NetworkError
    {
        /// <summary>
        /// Each Firebase constructor sets only its own model, so at most one of these two
        /// properties is non-null on any instance, and the string-based constructor sets neither.
        /// </summary>
        public FirebaseMessagingTrackingUploadModel FireBaseTrackingUploadModel { get; }
        public FireBaseDeviceRegistrationModel FireBaseRegistrationModel { get; }
        public string Title { get; }
        /// <summary>
        /// Message is the only text property with a setter, and GetErrorData reads it at call time,
        /// so a change made after construction is what gets reported.
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Every factory supplies a category, falling back to FieldValidation, so this is null only
        /// when the constructor is called directly without one, or through a Firebase constructor.
        /// </summary>
        public TorvarelErrorTypeCategory PageErrorType { get; }
        public string ErrorCode { get; }
        public string TorvarelErrorCode { get; }
        public TorvarelViewType TorvarelViewType { get; }
        /// <summary>
        /// Only BuildError and BuildErrorGeneral pass a token type through.
        /// BuildErrorForSpecificView leaves it at None, and the Firebase constructors never assign
        /// it.
        /// </summary>
        public AnonTokenType anonTokenType { get; set; }
        /// <summary>
        /// No constructor or factory here assigns this, so it holds default(DateTime) until a
        /// caller sets it.
        /// </summary>
        public System.DateTime RequestDateTime { get; set; }

        public NetworkError(FirebaseMessagingTrackingUploadModel firebaseTrackingUploadModel)
        {
            FireBaseTrackingUploadModel = firebaseTrackingUploadModel;
        }
        public NetworkError(FireBaseDeviceRegistrationModel fireBaseRegistrationModel)
        {
            FireBaseRegistrationModel = fireBaseRegistrationModel;
        }

        /// <summary>
        /// The torvarelErrorCode is what ToString and GetErrorData report. errorCode is carried only
        /// on the ErrorCode property.
        /// </summary>
        protected internal NetworkError(string title, string message, TorvarelErrorTypeCategory pageErrorType = null, string torvarelErrorCode = null, string errorCode = null,
            TorvarelViewType torvarelViewType = null, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            Title = title;
            Message = message;
            PageErrorType = pageErrorType;
            TorvarelErrorCode = torvarelErrorCode;
            ErrorCode = errorCode;
            TorvarelViewType = torvarelViewType;
            // The this qualifier is needed because the parameter has the same name as the
            // property. Without it the parameter would be assigned to itself and the property
            // would keep its default.
            this.anonTokenType = anonTokenType;
        }

        public override string ToString()
        {
            // For example, a code built from journey "Track" and sequence 5 gives
            // "Error_Track005". An instance from a Firebase constructor has no code and gives
            // "Error_".
            return $"Error_{TorvarelErrorCode}";
        }

        /// <summary>
        /// Title and ErrorCode are not part of the reported data. Null values are replaced with
        /// empty strings before returning.
        /// </summary>
        public virtual IDictionary<string, object> GetErrorData()
        {
            // The keys are fixed names. PageErrorType?.Name gives null when no category was set,
            // and the swap below turns that into an empty string.
            var errorData = new Dictionary<string, object>
                {
                    {"pageErrorMessage", Message},
                    {"pageErrorType", PageErrorType?.Name},
                    {"errorCode", TorvarelErrorCode}
                };

            return errorData.SwapNullValuesWithEmptyString();
        }

        /// <summary>
        /// The code is the journey followed by the number padded to three digits. For example,
        /// journey "SendAnItem" with 7 gives "SendAnItem007", and 1234 gives "SendAnItem1234". The
        /// error type defaults to FieldValidation, and Title is always null here.
        /// </summary>
        public static NetworkError BuildError(string journey, int errorSequence, string errorType,
            TorvarelErrorTypeCategory errorCategory = null, string errorCode = null, TorvarelViewType torvarelViewType = null,
            AnonTokenType anonTokenType = AnonTokenType.None)
        {
            // The errorType argument is stored as Message, and the error's type comes from
            // errorCategory instead.
            return new NetworkError(null, errorType, errorCategory ?? TorvarelErrorTypeCategory.FieldValidation,
                $"{journey}{errorSequence:000}", errorCode, torvarelViewType, anonTokenType);
        }

        /// <summary>
        /// Same code and default type as BuildError, but the error names the view it belongs to.
        /// </summary>
        public static NetworkError BuildErrorForSpecificView(TorvarelViewType torvarelViewType, string journey, int errorSequence, string message,
            TorvarelErrorTypeCategory errorCategory = null, string errorCode = null, string title = null)
        {
            // Unlike BuildError, this passes the caller's title through. It passes no token type,
            // so anonTokenType keeps its None default.
            return new NetworkError(title, message, errorCategory ?? TorvarelErrorTypeCategory.FieldValidation,
                $"{journey}{errorSequence:000}", errorCode, torvarelViewType);
        }

        public static NetworkError BuildErrorPostcodeAnywhereInvalidAddress(int torvarelErrorCode, string errorCode = null)
        {
            // The journey is fixed, so sequence 12 gives the code "AddressFinder012".
            return BuildError("AddressFinder", torvarelErrorCode, StringResource.error_that_address_or_postcode_doesnt_look_right,
                TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildErrorPostcodeAnywhereGeneral(int torvarelErrorCode, string errorCode = null)
        {
            // This shares its journey with the invalid-address builder and differs only in
            // message, so the two give the same code for the same number.
            return BuildError("AddressFinder", torvarelErrorCode, StringResource.error_general,
                TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildHttpError400BadRequest(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            // A caller's message replaces the stock 400 text. The stock text is used only when
            // message is null, so an empty string is kept as the Message.
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_400_bad_request, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildHttpError404NotFound(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            // Follows the same pattern as the 400 builder: stock text unless a message is given,
            // category SystemError, and the caller's number in the code.
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_404_not_found, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        /// <summary>
        /// The number is fixed at 429 and the journey gets the "Throttling" suffix. For example,
        /// "Track" gives "TrackThrottling429".
        /// </summary>
        public static NetworkError BuildHttpError429TooManyRequests(string journey, string errorCode = null, string message = null)
        {
            // Because the number is fixed, every throttling error for one journey shares the same
            // code, whatever the caller's context.
            return BuildError($"{journey}Throttling", 429, message ?? StringResource.error_http_429_too_many_requests, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        /// <summary>
        /// Unlike the other HTTP builders, this one uses ServiceMessage as the type.
        /// </summary>
        public static NetworkError BuildHttpError401LoginExpired(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            // The sequence number comes from the caller here, unlike the 429 builder.
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_401_login_expired, TorvarelErrorTypeCategory.ServiceMessage, errorCode);
        }

        public static NetworkError BuildHttpError503ServiceUnavailable(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            // The status in the method name only chooses the stock text. The code still uses the
            // caller's number, so sequence 3 on journey "Track" gives "Track003" and contains no
            // 503.
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_503_service_unavailable, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildHttpError500InternalServer(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_500_internal_server, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildHttpError200NoMedia(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_200_no_media, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildHttpError403AccessForbidden(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_403_access_forbidden, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildHttpError405NotAllowed(string journey, int torvarelErrorCode, string errorCode = null, string message = null)
        {
            return BuildError(journey, torvarelErrorCode, message ?? StringResource.error_http_405_not_allowed, TorvarelErrorTypeCategory.SystemError, errorCode);
        }

        public static NetworkError BuildErrorGeneral(string journey, int errorSequence, string errorCode = null, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            // The view type is passed as null explicitly so that anonTokenType lands in the last
            // positional parameter of BuildError.
            return BuildError(journey, errorSequence, StringResource.error_general, TorvarelErrorTypeCategory.SystemError, errorCode, null, anonTokenType);
        }
    }

}
