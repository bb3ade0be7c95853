/*
 * Describes the map form of the ServicesNearYou results. It uses the same Results template as the
 * list page, and the constructor builds five events once per instance. It adds Search, List and
 * SearchThisArea to the Filters and UseMyLocation events that the list page also has.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
	public class TorvarelViewTypeServicesNearYouResultsMap : TorvarelViewTypeServicesNearYouBase
	{
		// Base routes
		public override string PageApplicationStep => "ResultsMap";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;

		// Events
		public TorvarelEventType SearchEvent { get; }
		public TorvarelEventType ListEvent { get; }
		public TorvarelEventType FiltersEvent { get; }
		public TorvarelEventType SearchThisAreaEvent { get; }
		public TorvarelEventType UseMyLocationEvent { get; }

		// Constructor
		public TorvarelViewTypeServicesNearYouResultsMap()
		{
			SearchEvent = TorvarelEventType.BuildEvent(this, "Search");
			ListEvent = TorvarelEventType.BuildEvent(this, "List");
			FiltersEvent = TorvarelEventType.BuildEvent(this, "Filters");
			SearchThisAreaEvent = TorvarelEventType.BuildEvent(this, "SearchThisArea");
			UseMyLocationEvent = TorvarelEventType.BuildEvent(this, "UseMyLocation");
		}
	}
}
