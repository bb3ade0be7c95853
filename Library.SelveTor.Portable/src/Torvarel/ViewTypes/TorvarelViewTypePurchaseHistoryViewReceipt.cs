/*
 * Describes the receipt details step of the "PaperReceipts" application, with delete, edit and
 * share events built once in the constructor. Its last tag is "Details" while its step is
 * "PaperReceiptDetails", so the two don't match as strings the way they do on the edit page.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryViewReceipt : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "PaperReceipts", "Details" };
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
                return "PaperReceiptDetails";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.PaperReceiptDetailsPage;
            }
        }

        public TorvarelEventType DeleteEvent { get; }
        public TorvarelEventType EditEvent { get; }
        public TorvarelEventType ShareEvent { get; }

        public TorvarelViewTypePurchaseHistoryViewReceipt()
        {
            DeleteEvent = TorvarelEventType.BuildEvent(this, "Delete");
            // This event is named plain "Edit"; the save on the edit-details page uses
            // "Edit_Save", so the two can be told apart by name.
            EditEvent = TorvarelEventType.BuildEvent(this, "Edit");
            ShareEvent = TorvarelEventType.BuildEvent(this, "Share");
        }
    }
}
