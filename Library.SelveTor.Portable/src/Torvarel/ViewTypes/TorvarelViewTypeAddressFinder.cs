/*
 * Two address-finder view types share the page application name "AddressFinder" through an
 * abstract base and differ only in step and template. The search view also owns one FindAddress
 * event, built once in its constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public abstract class TorvarelViewTypeAddressFinderBase : TorvarelViewType
	{
		public override string PageApplicationName => "AddressFinder";
	}

	public class TorvarelViewTypeAddressFinder : TorvarelViewTypeAddressFinderBase
	{
		public override string PageApplicationStep => "Search";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

		public TorvarelEventType FindAddressEvent { get; }

		public TorvarelViewTypeAddressFinder()
		{
			FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
		}
	}

	public class TorvarelViewTypeAddressFinderResult : TorvarelViewTypeAddressFinderBase
	{
		public override string PageApplicationStep => "Results";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
	}
}
