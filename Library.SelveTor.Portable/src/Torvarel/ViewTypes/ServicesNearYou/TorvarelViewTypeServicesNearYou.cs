/*
 * Describes the ServicesNearYou search page: its step and template, one error and three events
 * that the constructor builds once per instance.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
	/// <summary>
	/// The error getter is expression-bodied, so each read builds a new NetworkError with code 1 in
	/// the SystemError category, under the application name "ServicesNearYou" taken from the base.
	/// </summary>
	public class TorvarelViewTypeServicesNearYou : TorvarelViewTypeServicesNearYouBase
	{
		// Base routes
		public override string PageApplicationStep => "Search";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

		// Errors
		public NetworkError ErrorCantFindLocation => NetworkError.BuildError(PageApplicationName, 1, StringResource.error_we_cant_find_your_location, TorvarelErrorTypeCategory.SystemError);

		// Events
		public TorvarelEventType SearchEvent { get; }
		public TorvarelEventType UseMyLocationEvent { get; }
		public TorvarelEventType NearbyPriorityPostboxesEvent { get; }

		// Constructor
		public TorvarelViewTypeServicesNearYou()
		{
			SearchEvent = TorvarelEventType.BuildEvent(this, "Search");
			UseMyLocationEvent = TorvarelEventType.BuildEvent(this, "UseMyLocation");
			NearbyPriorityPostboxesEvent = TorvarelEventType.BuildEvent(this, "NearbyPriorityPostboxes");
		}
	}
}
