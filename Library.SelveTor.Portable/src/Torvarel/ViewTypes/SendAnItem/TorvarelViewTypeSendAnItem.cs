/*
 * Describes the send-an-item pages: a landing page, a history page, a drop-off finder and four
 * how-it-works information screens. Each class overrides constant properties for the step and the
 * template. The landing page and the drop-off finder also build one event each in their
 * constructor and keep it in a get-only property for the life of the instance. The four
 * how-it-works classes add a two-part PageNameCustomSteps whose parts join to the step string.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
	/// <summary>
	/// Send-an-item landing page. This class and the others in this file derive straight from
	/// TorvarelViewType, so each repeats the application name "SendAnItem".
	/// </summary>
	public class TorvarelViewTypeSendAnItem : TorvarelViewType
	{
		public override string PageApplicationName => "SendAnItem";

		/// <summary>
		/// The landing page step is "SendAnItemLP", not the bare application name, and this is the
		/// only page here that uses the LandingPage template.
		/// </summary>
		public override string PageApplicationStep => "SendAnItemLP";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LandingPage;

		// Events
		public TorvarelEventType ShowMeHowItWorksEvent { get; }

		// Constructor
		public TorvarelViewTypeSendAnItem()
		{
			// BuildEvent receives this page while the constructor is still running. The overridden
			// properties are constant expression-bodied members, so they already return their
			// values at that point.
			ShowMeHowItWorksEvent = TorvarelEventType.BuildEvent(this, "ShowMeHowItWorks");
		}
	}

	public class TorvarelViewTypeSendAnItemHistory : TorvarelViewType
	{
		public override string PageApplicationName => "SendAnItem";

		public override string PageApplicationStep => "History";
		/// <summary>
		/// Shares the History template with the TrackAnItem recently tracked items page.
		/// </summary>
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.History;
	}

	public class TorvarelViewTypeSendAnItemFindNearestDropOff : TorvarelViewType
    {
		// Events
		public TorvarelEventType FindNearestDropOffEvent { get; }

		public override string PageApplicationName => "SendAnItem";

		public override string PageApplicationStep => "FindNearestDropOff";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

		// Constructor
		public TorvarelViewTypeSendAnItemFindNearestDropOff()
		{
			FindNearestDropOffEvent = TorvarelEventType.BuildEvent(this, "FindNearestDropOff");
		}
	}

	public class TorvarelViewTypeSendAnItemHowItWorksInfoBuyPostage : TorvarelViewType
	{
		public override string PageApplicationName => "SendAnItem";
		public override string PageApplicationStep => "HowItWorksInfoBuyPostage";
		/// <summary>
		/// A new array is built on each read; the parts join to the step string, "HowItWorksInfo" +
		/// "BuyPostage".
		/// </summary>
		public override string[] PageNameCustomSteps => new string[] { "HowItWorksInfo", "BuyPostage" };
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
	}

	public class TorvarelViewTypeSendAnItemHowItWorksInfoDownloadAndPrint : TorvarelViewType
	{
		public override string PageApplicationName => "SendAnItem";
		public override string PageApplicationStep => "HowItWorksInfoDownloadAndPrint";
		public override string[] PageNameCustomSteps => new string[] { "HowItWorksInfo", "DownloadAndPrint" };
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
	}

	public class TorvarelViewTypeSendAnItemHowItWorksInfoFindDropOffLocation : TorvarelViewType
	{
		public override string PageApplicationName => "SendAnItem";
		public override string PageApplicationStep => "HowItWorksInfoFindDropOffLocation";
		public override string[] PageNameCustomSteps => new string[] { "HowItWorksInfo", "FindDropOffLocation" };
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
	}

	public class TorvarelViewTypeSendAnItemHowItWorksInfoProofOfPostage : TorvarelViewType
	{
		public override string PageApplicationName => "SendAnItem";
		public override string PageApplicationStep => "HowItWorksInfoProofOfPostage";
		public override string[] PageNameCustomSteps => new string[] { "HowItWorksInfo", "ProofOfPostage" };
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
	}
}
