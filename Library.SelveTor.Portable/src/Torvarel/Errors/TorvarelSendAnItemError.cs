/*
 * Builds the NetworkError values for the send-an-item journey. Client covers form validation
 * problems, each with a fixed number from 7 to 27, and Network turns an HTTP status plus a server
 * error code into numbers 1 to 6. Both nested classes pass the shared journey name to the
 * NetworkError builders. Network checks the parsed code first and looks at the status alone only
 * when the code is not numeric.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
	using static NetworkError;

	public abstract class TorvarelSendAnItemError
	{
		private const string journey = "SendAnItem";

		/// <summary>
		/// Every member is expression-bodied, so a new error is built on each access rather than
		/// cached. Numbers run from 7 to 25 and then jump to 27, and only ErrorUnableToProcessOrder
		/// passes a category; the others pass none.
		/// </summary>
		public class Client
		{
			public static NetworkError ErrorRequiredWeight => 
				BuildError(journey, 7, StringResource.error_please_select_your_item_weight_in_grams);

			/// <summary>
			/// The limit is appended after the message with the cm suffix and a full stop, so
			/// maxLength 30 gives the max-length text, a space, "30", the cm text and ".". The
			/// double is formatted with the current culture, so 30.5 may be shown with a comma.
			/// </summary>
			public static NetworkError ErrorInvalidLength(double maxLength) =>
				BuildError(journey, 8, $"{StringResource.error_max_length} {maxLength}{StringResource.cm}.");

			/// <summary>
			/// Same format as ErrorInvalidLength, numbered 9; the width error below is 10.
			/// </summary>
			public static NetworkError ErrorInvalidDepth(double maxDepth) => 
				BuildError(journey, 9, $"{StringResource.error_max_depth} {maxDepth}{StringResource.cm}.");

			public static NetworkError ErrorInvalidWidth(double maxWidth) => 
				BuildError(journey, 10, $"{StringResource.error_max_width} {maxWidth}{StringResource.cm}.");

			public static NetworkError ErrorRequiredFormat => 
				BuildError(journey, 11, StringResource.please_select_an_item_format);

			public static NetworkError ErrorRequiredTitle => 
				BuildError(journey, 12, StringResource.error_please_select_your_title);

			public static NetworkError ErrorRequiredFirstName => 
				BuildError(journey, 13, StringResource.error_please_enter_your_first_name);

			public static NetworkError ErrorRequiredLastName => 
				BuildError(journey, 14, StringResource.error_please_enter_your_last_name);

			public static NetworkError ErrorInvalidEmail => 
				BuildError(journey, 15, StringResource.please_enter_a_valid_email_address);

			public static NetworkError ErrorRequiredCompanyOrBuildingName => 
				BuildError(journey, 16, StringResource.error_please_enter_company_or_building_name);

			public static NetworkError ErrorRequiredStreet => 
				BuildError(journey, 17, StringResource.error_please_enter_a_street_or_repeat_first_line_of_address);

			public static NetworkError ErrorRequiredCityOrTown => 
				BuildError(journey, 18, StringResource.error_please_enter_a_city_or_town);

			public static NetworkError ErrorRequiredPostcode => 
				BuildError(journey, 19, StringResource.error_please_enter_a_postcode);

			public static NetworkError ErrorInvalidPostcode => 
				BuildError(journey, 20, StringResource.error_invalid_postcode);

			public static NetworkError ErrorInvalidPhone => 
				BuildError(journey, 21, StringResource.error_please_enter_a_valid_phone_number);

			public static NetworkError ErrorRequiredService => 
				BuildError(journey, 22, StringResource.error_please_select_a_service);

			public static NetworkError ErrorRequiredRestrictedItemsConfirmation => 
				BuildError(journey, 23, StringResource.error_please_confirm_you_are_not_sending_restricted_items);

			public static NetworkError ErrorRequiredTermsConfirmation => 
				BuildError(journey, 24, StringResource.error_please_confirm_you_have_read_terms_and_conditions);

			public static NetworkError ErrorIsleOfManOrChannelIslands => 
				BuildError(journey, 25, StringResource.error_sorry_we_dont_support_addresses_in_the_isle_of_man_or_channel_islands);

			/// <summary>
			/// The only client error marked SystemError; number 26 is not used between it and
			/// ErrorIsleOfManOrChannelIslands.
			/// </summary>
			public static NetworkError ErrorUnableToProcessOrder => 
				BuildError(journey, 27, StringResource.error_sorry_we_have_been_unable_to_process_your_order, TorvarelErrorTypeCategory.SystemError);
		}

		public class Network
        {
            /// <summary>
            /// Both parameters default to null; a null status matches no case and ends at the
            /// general error 6.
            /// </summary>
            public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
            {
                // A null or non-numeric code, such as "abc", skips to the else branch, which looks
                // at the status alone.
                if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out var number))
                {
                    // With a numeric code, only three status and number pairs are mapped: 400 with
                    // 1453 gives 1, 401 with 7 gives 2, and 500 with 0 gives 4. Any other pairing
                    // breaks out of the switch to number 6.
                    switch (httpStatusCode)
                    {
                        case HttpStatusCodeType.BadRequest_400:
                        {
                            switch (number)
                            {
                                case 1453:
                                {
                                    return BuildHttpError400BadRequest(journey, 1, errorCode);
                                }

                                default:
                                    break;
                            }

                            break;
                        }

                        case HttpStatusCodeType.AuthorisationFailure_401:
                        {
                            switch (number)
                            {
                                case 7:
                                {
                                    return BuildHttpError401LoginExpired(journey, 2, errorCode);
                                }

                                default:
                                    break;
                            }

                            break;
                        }

                        case HttpStatusCodeType.InternalServerError_500:
                        {
                            switch (number)
                            {
                                case 0:
                                {
                                    return BuildHttpError500InternalServer(journey, 4, errorCode);
                                }

                                default:
                                    break;
                            }

                            break;
                        }

                        default:
                            break;
                    }
                }
                else
                {
                    // These statuses are matched only when the code did not parse, so a 404 with
                    // "E1234" ends at 6, not 3. The 429 builder is given no number.
                    switch (httpStatusCode)
                    {
                        case HttpStatusCodeType.ResourceNotFound_404:
                            return BuildHttpError404NotFound(journey, 3, errorCode);
                        case HttpStatusCodeType.ServiceUnavailable_503:
                            return BuildHttpError503ServiceUnavailable(journey, 5, errorCode);
                        case HttpStatusCodeType.TooManyRequests_429:
                            return BuildHttpError429TooManyRequests(journey, errorCode);
                    }
                }

                // Fallback for every unmatched status and code.
                return BuildErrorGeneral(journey, 6, errorCode);
            }
        }
	}
}
