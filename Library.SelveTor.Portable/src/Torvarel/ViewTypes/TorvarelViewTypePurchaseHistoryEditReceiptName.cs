/*
 * Describes the edit-details step of the "PaperReceipts" application, reporting "EditDetails" as
 * both its last tag and its step, with one save event built once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryEditReceiptName : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "PaperReceipts", "EditDetails" };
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
                return "EditDetails";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.EditDetailsPage;
            }
        }

        public TorvarelEventType EditSaveEvent { get; }

        public TorvarelViewTypePurchaseHistoryEditReceiptName()
        {
            // The event name carries an "Edit_" prefix, so it is a different string from the plain
            // "Save" event of the add-receipt-name and preview-photo pages.
            EditSaveEvent = TorvarelEventType.BuildEvent(this, "Edit_Save");
        }
    }
}
