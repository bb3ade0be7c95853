/*
 * Describes the list form of the ServicesNearYou results, with Map, Filters and UseMyLocation
 * events that the constructor builds once, each tied to this page.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
	public class TorvarelViewTypeServicesNearYouResultsList : TorvarelViewTypeServicesNearYouBase
	{
		// Base routes
		public override string PageApplicationStep => "ResultsList";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;

		// Events
		public TorvarelEventType MapEvent { get; }
		public TorvarelEventType FiltersEvent { get; }
		public TorvarelEventType UseMyLocationEvent { get; }

		// Constructor
		public TorvarelViewTypeServicesNearYouResultsList()
		{
			MapEvent = TorvarelEventType.BuildEvent(this, "Map");
			FiltersEvent = TorvarelEventType.BuildEvent(this, "Filters");
			// The search and map pages also build a UseMyLocation event; each instance is tied to
			// its own page through this.
			UseMyLocationEvent = TorvarelEventType.BuildEvent(this, "UseMyLocation");
		}
	}
}
