/*
 * Describes the receipt-naming step of the "PaperReceipts" application as a view type. Its tags,
 * step and template are fixed constants, and its save, cancel and done events are built once in
 * the constructor from this instance. Tags builds a new array on every read, so a caller that
 * edits the array leaves every other caller's copy unchanged.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryAddReceiptNameDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "PaperReceipts", "ReceiptName" };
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
                return "ReceiptName";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ReceiptNamePage;
            }
        }

        /// <summary>
        /// The three event properties are set only in the constructor, so each read returns the
        /// same object for the life of the instance.
        /// </summary>
        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType CancelEvent { get; }
        public TorvarelEventType DoneEvent { get; }

        public TorvarelViewTypePurchaseHistoryAddReceiptNameDialog()
        {
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
            DoneEvent = TorvarelEventType.BuildEvent(this, "Done");
        }
    }
}
