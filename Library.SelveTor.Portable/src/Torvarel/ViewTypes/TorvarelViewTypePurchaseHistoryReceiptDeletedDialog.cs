/*
 * Describes the "DeleteReceiptConfirm" step of the "PaperReceipts" application, with one ok event
 * built in the constructor. Its tags are the delete-receipt dialog's four tags plus "Confirm", and
 * its step joins those last two tags into one word.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryReceiptDeletedDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "PaperReceipts", "DeleteReceipt", "Confirm" };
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
                return "DeleteReceiptConfirm";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.DeleteReceiptConfirmPage;
            }
        }

        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypePurchaseHistoryReceiptDeletedDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
