/*
 * Maps tracking errors to NetworkError values. Network's GetNetworkErrorModel matches each status
 * together with a parsed code number through guarded switch cases. IsNoTrackingAvailable lets
 * callers test an error code against the four service-message errors built by the private helpers,
 * so those helpers are the one place where their numbers and messages are set.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
	using static NetworkError;

	/// <summary>
	/// Maps errors in the track-an-item journey. Network uses 1–10 and 15–17, and Client uses 11–14.
	/// </summary>
	public abstract class TorvarelTrackAnItemError
	{
		private const string journey = "TrackAnItem";

		public class Client
		{
			public static NetworkError RequiredTrackingNumber => BuildError(journey, 11, StringResource.please_enter_a_selvetor_tracking_reference_number);

			public static NetworkError InvalidTrackingNumber => BuildError(journey, 12, StringResource.sorry_we_dont_recognise_that_tracking_);

			public static NetworkError ValriFenReferenceNumber => BuildError(journey, 13, StringResource.error_valrifen_reference_number);

			public static NetworkError ValriFenOnlineTrackingUnavailable => BuildError(journey, 14, StringResource.error_valrifen_online_tracking_unavailable);
		}

		public class Network
		{
            /// <summary>
            /// Each helper is used both by GetNetworkErrorModel, with the real code, and by
            /// NoTrackingIsAvailableErrors, with null. Changing a number or message here changes
            /// both.
            /// </summary>
            private static NetworkError BuildNoUpdateOnPredeliveryItem(string errorCode) =>
                BuildError(journey, 3, StringResource.error_no_update_on_predelivery_item, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

            private static NetworkError BuildNoUpdateOnDeliveryItem(string errorCode) =>
                BuildError(journey, 4, StringResource.error_no_update_on_delivery_item, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

            private static NetworkError BuildTrackingInfoUnavailable(string errorCode) =>
                BuildError(journey, 5, StringResource.error_tracking_info_unavailable, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

            private static NetworkError BuildItemInfoUnavailable(string errorCode) =>
                BuildError(journey, 15, StringResource.error_we_dont_currently_have_any_information_about_this_item, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

            /// <summary>
            /// A new array is built on every read, with null passed as the code. Entries whose
            /// TorvarelErrorCode is blank are dropped, and the rest are the codes
            /// IsNoTrackingAvailable compares against.
            /// </summary>
            private static IEnumerable<string> NoTrackingIsAvailableErrors =>
                new NetworkError[]
                    {
                        BuildNoUpdateOnPredeliveryItem(null),
                        BuildNoUpdateOnDeliveryItem(null),
                        BuildTrackingInfoUnavailable(null),
                        BuildItemInfoUnavailable(null)
                    }.Where(x => !string.IsNullOrWhiteSpace(x.TorvarelErrorCode))
                     .Select(x => x.TorvarelErrorCode);

			public static bool IsNoTrackingAvailable(string torvarelErrorCode)
			{
				// Blank input returns false before the list is built. Otherwise the comparison
				// ignores case, and true comes back only for a code equal to one from the four
				// helpers' errors.
				return !string.IsNullOrWhiteSpace(torvarelErrorCode) && NoTrackingIsAvailableErrors.Any(x => !string.IsNullOrWhiteSpace(x) && x.Equals(torvarelErrorCode, System.StringComparison.OrdinalIgnoreCase));
			}

			/// <summary>
			/// Neither recently-tracked builder takes an error code; 16 is marked ConnectionError
			/// and 17 SystemError.
			/// </summary>
			public static NetworkError BuildErrorNoInternetRecentlyTrackedItems() =>
				BuildError(journey, 16, StringResource.error_no_internet_detected, TorvarelErrorTypeCategory.ConnectionError);

			public static NetworkError BuildServerErrorRecentlyTrackedItems() =>
				BuildError(journey, 17, StringResource.error_general, TorvarelErrorTypeCategory.SystemError);

			/// <summary>
			/// Status and number must both match a case. For example, 1142 gives 1 with 400, 15
			/// with 404 and 2 with OK. A numeric code under an unlisted status, including 401, ends
			/// at 10.
			/// </summary>
			public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
			{
				if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out var number))
				{
					switch (httpStatusCode)
					{
						case HttpStatusCodeType.BadRequest_400 when number == 1307:
							return BuildTrackingInfoUnavailable(errorCode);

						case HttpStatusCodeType.BadRequest_400 when number == 1142:
							return BuildError(journey, 1, StringResource.error_invalid_barcode, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

						case HttpStatusCodeType.BadRequest_400 when number == 13:
							return BuildError(journey, 6, StringResource.sorry_we_dont_recognise_that_tracking_, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

						case HttpStatusCodeType.ResourceNotFound_404 when number == 1284:
							return BuildNoUpdateOnPredeliveryItem(errorCode);

						case HttpStatusCodeType.ResourceNotFound_404 when number == 1308:
							return BuildNoUpdateOnDeliveryItem(errorCode);

						case HttpStatusCodeType.ResourceNotFound_404 when number == 1142:
							return BuildItemInfoUnavailable(errorCode);

						case HttpStatusCodeType.TooManyRequests_429 when number == 10:
							return BuildHttpError429TooManyRequests(journey, errorCode);

						// A 200 status can still carry an error code here. 1142 on OK is reported
						// as a Valrifen reference.
						case HttpStatusCodeType.OK when number == 1142:
							return BuildError(journey, 2, StringResource.error_valrifen_reference_number, TorvarelErrorTypeCategory.ServiceMessage, errorCode);

						case HttpStatusCodeType.InternalServerError_500 when number == 9:
							return BuildHttpError500InternalServer(journey, 8, errorCode);

						case HttpStatusCodeType.ServiceUnavailable_503 when number == 1:
							return BuildHttpError503ServiceUnavailable(journey, 9, errorCode);
					}
				}
				else
				{
					// Only a code that does not parse reaches here, and only 401 is mapped; a null
					// code with 404 ends at 10.
					switch (httpStatusCode)
					{
						case HttpStatusCodeType.AuthorisationFailure_401:
							return BuildHttpError401LoginExpired(journey, 7, errorCode);
					}
				}

				// General fallback for every unmatched status and code, including a null status.
				return BuildErrorGeneral(journey, 10, errorCode);
			}
		}
	}
}
