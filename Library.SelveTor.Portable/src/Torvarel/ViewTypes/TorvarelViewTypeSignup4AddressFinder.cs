/*
 * Describes the two signup address finder pages: a search page with four errors and a FindAddress
 * event, and a result page. On both, unlike the other two-part names shown, the step string is not
 * the joined PageNameCustomSteps: the step is "Search" or "Result", while the array puts
 * "AddressFinder" first.
 */
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.Extensions;
using static Library.SelveTor.Portable.Rest.ServiceBase;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeSignup4AddressFinder : TorvarelViewTypeSignupBase
	{
		/// <summary>
		/// The step "Search" also names the TrackAnItem and ServicesNearYou search pages; the
		/// application name "Signup" and the first custom step tell this one apart.
		/// </summary>
		public override string PageApplicationStep => "Search";

		public override string[] PageNameCustomSteps =>  new string[] { "AddressFinder", "Search" };

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;
		
		// Errors
		public NetworkError ErrorRequiredBuildingName => NetworkError.BuildError(PageApplicationName, 13, StringResource.please_provide_at_least_one_of_flat_number_);
		public NetworkError ErrorInvalidPostcode => NetworkError.BuildError(PageApplicationName, 17, StringResource.error_invalid_postcode);
		public NetworkError ErrorRequiredHomePhone => NetworkError.BuildError(PageApplicationName, 18, StringResource.error_please_enter_a_valid_home_phone_number);
		public NetworkError ErrorRequiredMobilePhone => NetworkError.BuildError(PageApplicationName, 19, StringResource.error_please_enter_a_valid_mobile_number);
		

		// Events
		public TorvarelEventType FindAddressEvent { get; }

		// Constructor
		public TorvarelViewTypeSignup4AddressFinder()
		{
			FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
		}
	}

	public class TorvarelViewTypeSignup4AddressFinderResult : TorvarelViewTypeSignupBase
	{
		public override string PageApplicationStep => "Result";

		public override string[] PageNameCustomSteps => new string[] { "AddressFinder", "Result" };

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
	}
}
