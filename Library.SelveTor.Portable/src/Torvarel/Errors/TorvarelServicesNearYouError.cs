/*
 * Maps errors for the services-near-you journey to NetworkError values: three fixed client errors
 * numbered 8 to 10, and a Network mapper numbered 1 to 7. The mapper first checks for the Addressy
 * error code. For a numeric code it then tries an if-chain in which either the status or the
 * number can select a branch. For any other code it looks only for a 401.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using System;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
	using static NetworkError;

	public abstract class TorvarelServicesNearYouError
	{
		private const string journey = "ServicesNearYou";

		public class Client
		{
			public static NetworkError InvalidPostcode => 
				BuildError(journey, 8, StringResource.error_invalid_postcode);

			public static NetworkError NoResultsAfterFiltering => 
				BuildError(journey, 9, StringResource.error_no_results_after_filtering, TorvarelErrorTypeCategory.ServiceMessage);

			public static NetworkError CantFindLocation => 
				BuildError(journey, 10, StringResource.error_we_cant_find_your_location, TorvarelErrorTypeCategory.ConnectionError);
		}

		public class Network
		{
			public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
			{
				// Compared ignoring case and before any parsing, so this code produces error 6
				// whatever the status.
				if (!string.IsNullOrWhiteSpace(errorCode) && errorCode.Equals(HttpClientRequestAddressy.AddressyError, StringComparison.OrdinalIgnoreCase))
				{
					return BuildError(journey, 6, StringResource.error_addressy, TorvarelErrorTypeCategory.SystemError, errorCode);
				}
				else
				{
					if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out var number))
                    {
                        // Each test is an OR, and the first branch whose status or number matches
                        // wins: status 400 with code "E1428" gives 2, not 3. A numeric code that
                        // matches no branch ends at 7, even with status 401.
                        if (httpStatusCode == HttpStatusCodeType.ResourceNotFound_404 ||
                            number == 1428)
                        {
                            return BuildError(journey, 2, StringResource.error_http_404_no_results_in_location, TorvarelErrorTypeCategory.ServiceMessage, errorCode);
                        }
                        else if (httpStatusCode == HttpStatusCodeType.BadRequest_400 ||
                                 number == 1429)
                        {
                            return BuildError(journey, 3, StringResource.error_http_400_invalid_postcode, TorvarelErrorTypeCategory.SystemError, errorCode);
                        }
                        else if (httpStatusCode == HttpStatusCodeType.InternalServerError_500 ||
                                 number == 0)
                        {
                            return BuildHttpError500InternalServer(journey, 4, errorCode);
                        }
                        else if (httpStatusCode == HttpStatusCodeType.ServiceUnavailable_503 ||
                                 number == 1)
                        {
                            return BuildHttpError503ServiceUnavailable(journey, 5, errorCode);
                        }
                        else if (httpStatusCode == HttpStatusCodeType.TooManyRequests_429 ||
                                 number == 10)
                        {
                            return BuildHttpError429TooManyRequests(journey, errorCode);
                        }
                    }
                    else
					{
						// Without a numeric code, the status alone counts only for 401. A 404 or
						// 500 with a null code ends at the general error 7.
						switch (httpStatusCode)
						{
							case HttpStatusCodeType.AuthorisationFailure_401:
								return BuildHttpError401LoginExpired(journey, 1, errorCode);
						}
					}

					return BuildErrorGeneral(journey, 7, errorCode);
				}
			}
		}
	}
}
