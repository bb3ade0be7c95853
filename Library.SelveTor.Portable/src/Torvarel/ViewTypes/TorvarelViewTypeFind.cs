/*
 * A "Find" options view whose step repeats its application name. It owns two button-triggered
 * events, one for finding a postcode and one for services nearby, both built once in the
 * constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeFind : TorvarelViewType
	{
		public override string PageApplicationName => "Find";

		public override string PageApplicationStep => PageApplicationName;

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

		public TorvarelEventType FindPostCodeEvent { get; }

		public TorvarelEventType ServicesNearYouEvent { get; }

		public TorvarelViewTypeFind()
		{
			FindPostCodeEvent = TorvarelEventType.BuildEvent(this, "FindPostCode", TorvarelActionTriggerType.Button);
			ServicesNearYouEvent = TorvarelEventType.BuildEvent(this, "ServicesNearYou", TorvarelActionTriggerType.Button);
		}
	}
}
