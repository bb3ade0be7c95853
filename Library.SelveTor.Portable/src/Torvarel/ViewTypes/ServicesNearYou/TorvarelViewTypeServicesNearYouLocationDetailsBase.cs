/*
 * Describes the ServicesNearYou location details page for four kinds of location. The abstract
 * base fixes the step and the template. Each subclass only sets PageNameCustomSteps to its kind
 * followed by the inherited step, so all four share one step and differ in the first part.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou
{
	public abstract class TorvarelViewTypeServicesNearYouLocationDetailsBase : TorvarelViewTypeServicesNearYouBase
	{
		// Base routes
		public override string PageApplicationStep => "LocationDetails";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
	}

	public class TorvarelViewTypeServicesNearYouLocationDetailsDeliveryOffice : TorvarelViewTypeServicesNearYouLocationDetailsBase
	{
		/// <summary>
		/// The second part reads PageApplicationStep, giving {"DeliveryOffice", "LocationDetails"};
		/// a change to the base step carries into all four subclasses.
		/// </summary>
		public override string[] PageNameCustomSteps => new string[] { "DeliveryOffice", PageApplicationStep };
	}

	public class TorvarelViewTypeServicesNearYouLocationDetailsPostOffice : TorvarelViewTypeServicesNearYouLocationDetailsBase
	{
		public override string[] PageNameCustomSteps => new string[] { "PostOffice", PageApplicationStep };
	}

	public class TorvarelViewTypeServicesNearYouLocationDetailsPostbox : TorvarelViewTypeServicesNearYouLocationDetailsBase
	{
		public override string[] PageNameCustomSteps => new string[] { "Postbox", PageApplicationStep };
	}

	public class TorvarelViewTypeServicesNearYouLocationDetailsParcelPostbox : TorvarelViewTypeServicesNearYouLocationDetailsBase
	{
		public override string[] PageNameCustomSteps => new string[] { "ParcelPostbox", PageApplicationStep };
	}
}
