/*
 * Describes the billing-address screen and the two address-finder screens reached from it. The
 * three share the "SendAnItem" page name but differ in step, template and custom step path. Only
 * the billing-address screen turns on product data, so the finder search and result screens send
 * the base view data alone.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemEnterBillingAddress

    public class TorvarelViewTypeSendAnItemEnterBillingAddress : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "BillingAddress";
        public override string[] PageNameCustomSteps => new[] { "EnterBillingAddress" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        /// <summary>
        /// FindAddress here is the address-finder navigation event. The finder search screen below
        /// builds a plain event under the same name.
        /// </summary>
        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }
        public TorvarelEventType ViewSummaryEvent { get; }
        public TorvarelEventType ConfirmEvent { get; }

        public TorvarelViewTypeSendAnItemEnterBillingAddress() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
            // ViewSummary uses the LinearLayout trigger; Confirm takes BuildEvent's default.
            this.ViewSummaryEvent = TorvarelEventType.BuildEvent(this, "ViewSummary",
                TorvarelActionTriggerType.LinearLayout);
            this.ConfirmEvent = TorvarelEventType.BuildEvent(this, "Confirm");
        }
    }

    #endregion TorvarelViewTypeSendAnItemEnterBillingAddress

    #region TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinder

    public class TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinder : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "Search";
        /// <summary>
        /// The custom steps give the full path EnterBillingAddress, AddressFinder, Search, while
        /// PageApplicationStep holds only the last part. The result screen mirrors this with
        /// Result.
        /// </summary>
        public override string[] PageNameCustomSteps => new[] { "EnterBillingAddress", "AddressFinder", "Search" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinder() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }
    }

    #endregion TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinder

    #region TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinderResult

    /// <summary>
    /// The result screen declares no events. It only fixes the step, the path and the Results
    /// template.
    /// </summary>
    public class TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinderResult : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "Result";
        public override string[] PageNameCustomSteps => new[] { "EnterBillingAddress", "AddressFinder", "Result" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    #endregion TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinderResult
}
