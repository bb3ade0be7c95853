/*
 * Describes the ServicesNearYou results filters page, which uses the Options template and has two
 * events, Done and PriorityPostboxes, built once per instance.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
	public class TorvarelViewTypeServicesNearYouResultsFilters : TorvarelViewTypeServicesNearYouBase
	{
		// Base routes
		public override string PageApplicationStep => "ResultsFilters";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

		// Events
		public TorvarelEventType DoneEvent { get; }
		public TorvarelEventType PriorityPostboxesEvent { get; }

		// Constructor
		public TorvarelViewTypeServicesNearYouResultsFilters()
		{
			DoneEvent = TorvarelEventType.BuildEvent(this, "Done");
			// This is not the NearbyPriorityPostboxes event of the search page: both the event
			// name and the page differ.
			PriorityPostboxesEvent = TorvarelEventType.BuildEvent(this, "PriorityPostboxes");
		}
	}
}
