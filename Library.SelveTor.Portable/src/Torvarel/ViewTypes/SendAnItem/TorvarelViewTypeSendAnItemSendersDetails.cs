/*
 * Describes the sender's-details screen and the two address-finder screens under it, all named
 * "SendAnItem". The details screen turns product data on. The search and result screens inherit
 * false for both flags and add nothing to the base view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemSendersDetails

    public class TorvarelViewTypeSendAnItemSendersDetails : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "SendersDetails";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        /// <summary>
        /// This event is built with BuildAddressFinderNavigationEvent, so it has the navigation
        /// event type. The search screen's FindAddress has the same name but is a plain event.
        /// </summary>
        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }
        public TorvarelEventType ViewSummaryEvent { get; }
        public TorvarelEventType EnterBillingDetailsEvent { get; }

        public TorvarelViewTypeSendAnItemSendersDetails() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
            // ViewSummary uses LinearLayout; EnterBillingDetails takes BuildEvent's default
            // trigger.
            this.ViewSummaryEvent = TorvarelEventType.BuildEvent(this, "ViewSummary",
                TorvarelActionTriggerType.LinearLayout);
            this.EnterBillingDetailsEvent = TorvarelEventType.BuildEvent(this, "EnterBillingDetails");
        }
    }

    #endregion TorvarelViewTypeSendAnItemSendersDetails

    #region TorvarelViewTypeSendAnItemSendersDetailsAddressFinder

    public class TorvarelViewTypeSendAnItemSendersDetailsAddressFinder : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "Search";
        /// <summary>
        /// The step alone is "Search", shared with the other finder search screens. Among the
        /// values shown here, only this path, which starts with SendersDetails, tells them apart.
        /// </summary>
        public override string[] PageNameCustomSteps => new[] { "SendersDetails", "AddressFinder", "Search" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeSendAnItemSendersDetailsAddressFinder() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }
    }

    #endregion TorvarelViewTypeSendAnItemSendersDetailsAddressFinder

    #region TorvarelViewTypeSendAnItemSendersDetailsAddressFinderResult

    /// <summary>
    /// This screen has no events. It only fixes the Result step, its path and the Results template.
    /// </summary>
    public class TorvarelViewTypeSendAnItemSendersDetailsAddressFinderResult : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "Result";
        public override string[] PageNameCustomSteps => new[] { "SendersDetails", "AddressFinder", "Result" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    #endregion TorvarelViewTypeSendAnItemSendersDetailsAddressFinderResult

}
