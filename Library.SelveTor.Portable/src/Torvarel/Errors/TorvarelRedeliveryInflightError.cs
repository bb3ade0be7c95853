/*
 * Maps a server error code from the redelivery inflight journey to a NetworkError, choosing the
 * number and message by the code and by whether the request was a GET or a POST. Callers reach it
 * through the nested Network class, and every BuildError call shares the outer class's journey
 * name. The code string is lowercased, stripped of leading 'e' characters and parsed as an
 * integer. Each matched number returns at once, and anything unmatched drops to one fallback at
 * the end.
 */
using System.Net.Http;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
	using static NetworkError;

	/// <summary>
	/// Declared abstract, so it is never instantiated; it groups the nested Network class, which
	/// can read the private journey constant.
	/// </summary>
	public abstract class TorvarelRedeliveryInflightError
	{
		/// <summary>
		/// Passed as the first argument of every builder call below, so all errors from this file
		/// carry the same journey name.
		/// </summary>
		private const string journey = "Inflight";
		
		public class Network
		{
			/// <summary>
			/// errorDescription is read only for codes 1142, 1454 and 1455 on a GET; every other
			/// path ignores it. Both optional strings default to null, and a null errorCode leads
			/// straight to the fallback.
			/// </summary>
			public static NetworkError GetNetworkErrorModel(HttpMethod httpMethod, string errorCode = null,
				string errorDescription = null)
			{
				// Only GET and POST are mapped; any other method skips the switch and gets the
				// fallback number 23 whatever the code.
				if (httpMethod == HttpMethod.Get || httpMethod == HttpMethod.Post)
				{
					// Lowercasing before trimming lets "E1142" and "e1142" both parse to 1142. A
					// null code makes the argument null and TryParse fails; text such as "abc"
					// also fails, and both reach the fallback.
					if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out var number))
					{
						// Each case pairs a GET number with a POST number 49 higher: code 1 gives
						// 1 on GET and 50 on POST, and so on up to code 0 giving 22 and 71. Code
						// 1477 gives 24 and 72, which leaves 23 to the fallback.
						switch (number)
						{
							case 1:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 1, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 50, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// Code 7 goes through BuildHttpError401LoginExpired instead of
							// BuildError, with 2 on GET and 51 on POST.
							case 7:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildHttpError401LoginExpired(journey, 2, errorCode) : 
									BuildHttpError401LoginExpired(journey, 51, errorCode);
							}

							// The server's description is shown only on a GET whose description is
							// not blank. A GET with a null or whitespace description takes the
							// second branch and gets 52, the same number a POST gets, with the
							// generic try-again message.
							case 1142:
							{
								return httpMethod == HttpMethod.Get && !string.IsNullOrWhiteSpace(errorDescription) ? 
									BuildError(journey, 3, errorDescription, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 52, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// Same rule as 1142: a GET with a blank description gets 53, like a
							// POST.
							case 1454:
							{
								return httpMethod == HttpMethod.Get && !string.IsNullOrWhiteSpace(errorDescription) ? 
									BuildError(journey, 4, errorDescription, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 53, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// Same rule again, giving 5 or 54.
							case 1455:
							{
								return httpMethod == HttpMethod.Get && !string.IsNullOrWhiteSpace(errorDescription) ? 
									BuildError(journey, 5, errorDescription, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 54, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// From here on the description is ignored, and only the method chooses
							// the branch.
							case 1457:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 6, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 55, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// On GET, codes 1458, 1459, 1456, 1600, 1602 and 1603 all give the
							// no-options message under different numbers, while their POST numbers
							// carry the generic message.
							case 1458:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 7, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 56, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1459:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 8, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 57, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1456:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 9, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 58, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1460:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 10, StringResource.error_rerouted_no_additional_delivery_options_available, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 59, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// 1461 is the only code whose GET and POST branches share a specific
							// message rather than the generic one.
							case 1461:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 11, StringResource.error_option_no_longer_available, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 60, StringResource.error_option_no_longer_available, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1462:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 12, StringResource.error_option_no_longer_available_on_chosen_day, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 61, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1463:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 13, StringResource.error_rerouted_no_additional_delivery_options_available, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 62, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1600:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 14, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 63, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// 1601, 1604 and 1605 give the rerouted message on GET and the
							// option-no-longer-available message on POST, not the generic one.
							case 1601:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 15, StringResource.error_rerouted_no_additional_delivery_options_available, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 64, StringResource.error_option_no_longer_available, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1602:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 16, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 65, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1603:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 17, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 66, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1604:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 18, StringResource.error_rerouted_no_additional_delivery_options_available, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 67, StringResource.error_option_no_longer_available, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1605:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 19, StringResource.error_rerouted_no_additional_delivery_options_available, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 68, StringResource.error_option_no_longer_available, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// 1606 and 1607 have their own GET messages. Their POST numbers, 69
							// and 70, use the generic message.
							case 1606:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 20, StringResource.error_contact_local_postal_authority, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 69, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1607:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 21, StringResource.error_changes_not_possible_for_hm_forces, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 70, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							// Code 0, parsed from strings such as "0" or "e0", maps to 22 and 71
							// with the generic message.
							case 0:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 22, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 71, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}

							case 1477:
							{
								return httpMethod == HttpMethod.Get ? 
									BuildError(journey, 24, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode) : 
									BuildError(journey, 72, StringResource.error_there_was_a_problem_please_try_again_later, TorvarelErrorTypeCategory.SystemError, errorCode);
							}
						}
					}
				}

				// Reached for a method other than GET or POST, a null or unparseable code, or a
				// number with no case, such as 1464. It uses the no-options message rather than
				// the generic one and keeps the raw errorCode.
				return BuildError(journey, 23, StringResource.error_no_options_currently_available_for_parcel, TorvarelErrorTypeCategory.SystemError, errorCode);
			}
		}
	}
}
