/*
 * Describes the "CancelOrderConfirmed" step of the "RequestRefund" application, with one ok event
 * built in the constructor. Its tags repeat the request-refund page's four tags and add
 * "CancelOrderConfirmed", so both pages report the same application name and differ by step and
 * last tag.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryRefundRequestedDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "OrderDetails", "RequestRefund", "CancelOrderConfirmed" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "RequestRefund";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "CancelOrderConfirmed";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.CancelOrderConfirmedPage;
            }
        }

        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypePurchaseHistoryRefundRequestedDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
