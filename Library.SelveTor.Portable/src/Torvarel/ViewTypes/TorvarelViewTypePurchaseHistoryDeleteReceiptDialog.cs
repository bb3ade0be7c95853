/*
 * Describes the delete-receipt step of the "PaperReceipts" application, with constant page
 * metadata and delete and cancel events built once per instance. Its four tags are repeated by the
 * receipt-deleted dialog, which adds "Confirm" and reports the step "DeleteReceiptConfirm" rather
 * than this page's "DeleteReceipt".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryDeleteReceiptDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "PaperReceipts", "DeleteReceipt" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "PaperReceipts";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "DeleteReceipt";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.DeleteReceiptPage;
            }
        }

        public TorvarelEventType DeleteEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypePurchaseHistoryDeleteReceiptDialog()
        {
            DeleteEvent = TorvarelEventType.BuildEvent(this, "Delete");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
}
