/*
 * Describes the request-refund page, which reports "RequestRefund" as its application name, its
 * step and its last tag, and which has no fixed events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryRequestRefund : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "OrderDetails", "RequestRefund" };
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
                return "RequestRefund";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.RequestRefundPage;
            }
        }

        /// <summary>
        /// Built on every call rather than once in the constructor, because the link event carries
        /// the reason the caller passes; the reason is handed on unchanged, with no check here for
        /// null or empty.
        /// </summary>
        public TorvarelLinkEventType SelectAReasonEvent(string reason)
        {
            return TorvarelLinkEventType.BuildLinkEvent(this, "Select a reason", reason);
        }
    }
}
