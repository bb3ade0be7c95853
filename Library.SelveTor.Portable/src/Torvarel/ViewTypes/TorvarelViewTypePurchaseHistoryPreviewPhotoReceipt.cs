/*
 * Describes the photo-preview step of the "PaperReceipts" application. Its step is "PaperReceipt"
 * (singular), and its tags end at "PaperReceipts" with no tag of its own, so the tags alone don't
 * set it apart from other paper receipt pages. Its save and retake-photo events are built once in
 * the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryPreviewPhotoReceipt : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "PaperReceipts" };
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
                return "PaperReceipt";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.PaperReceiptPage;
            }
        }

        public TorvarelEventType SaveEvent { get; }
        public TorvarelEventType RetakePhotoEvent { get; }

        public TorvarelViewTypePurchaseHistoryPreviewPhotoReceipt()
        {
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
            RetakePhotoEvent = TorvarelEventType.BuildEvent(this, "RetakePhoto");
        }
    }
}
