/*
 * Describes the confirm-details screen, an Information page that turns IncludeProductData on. Its
 * view data therefore carries the product fields and the transactionProduct JSON from the base
 * class. ContinueToPay is its only event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemConfirmDetails

    public class TorvarelViewTypeSendAnItemConfirmDetails : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "ConfirmDetails";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        public TorvarelEventType ContinueToPayEvent { get; }

        public TorvarelViewTypeSendAnItemConfirmDetails() : base()
        {
            this.ContinueToPayEvent = TorvarelEventType.BuildEvent(this, "ContinueToPay");
        }
    }

    #endregion TorvarelViewTypeSendAnItemConfirmDetails

}
