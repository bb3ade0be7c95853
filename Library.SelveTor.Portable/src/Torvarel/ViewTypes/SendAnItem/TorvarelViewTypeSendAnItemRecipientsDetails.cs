/*
 * Describes the recipient's-details screen and its two address-finder screens. All three use the
 * "SendAnItem" page name. Only the details screen turns on product data; the finder search and
 * result screens keep the default false flag and send the base view data alone.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemRecipientsDetails

    public class TorvarelViewTypeSendAnItemRecipientsDetails : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "RecipientsDetails";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        /// <summary>
        /// This event is typed as the address-finder navigation event and built with
        /// BuildAddressFinderNavigationEvent. The search screen's FindAddress event has the same
        /// name but is a plain event.
        /// </summary>
        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }
        public TorvarelEventType ViewSummaryEvent { get; }
        public TorvarelEventType EnterSendersDetailsEvent { get; }

        public TorvarelViewTypeSendAnItemRecipientsDetails() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
            // ViewSummary passes LinearLayout; EnterSendersDetails takes BuildEvent's default
            // trigger.
            this.ViewSummaryEvent = TorvarelEventType.BuildEvent(this, "ViewSummary",
                TorvarelActionTriggerType.LinearLayout);
            this.EnterSendersDetailsEvent = TorvarelEventType.BuildEvent(this, "EnterSendersDetails");
        }
    }

    #endregion TorvarelViewTypeSendAnItemRecipientsDetails

    #region TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinder

    public class TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinder : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "Search";
        /// <summary>
        /// The custom steps give the full path RecipientsDetails, AddressFinder, Search.
        /// PageApplicationStep keeps only "Search", the same step the other finder search screens
        /// use.
        /// </summary>
        public override string[] PageNameCustomSteps => new[] { "RecipientsDetails", "AddressFinder", "Search" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinder() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }
    }

    #endregion TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinder

    #region TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinderResult

    /// <summary>
    /// This screen declares no events. It fixes the Result step, its three-part path and the
    /// Results template.
    /// </summary>
    public class TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinderResult : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "Result";
        public override string[] PageNameCustomSteps => new[] { "RecipientsDetails", "AddressFinder", "Result" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    #endregion TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinderResult
}
