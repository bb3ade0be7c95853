/*
 * Describes the cancel-collection confirmation step of the "PurchaseHistory" application, with
 * constant tags, step and template and two events built once in the constructor. Its three tags
 * are repeated as the first three tags of the collection-cancelled dialog, which adds
 * "CollectionCancelled".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryCancelCollectionDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "CancelCollection" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "PurchaseHistory";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "CancelCollection";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.CancelCollectionPage;
            }
        }

        public TorvarelEventType CancelCollectionEvent { get; }
        public TorvarelEventType BackEvent { get; }

        public TorvarelViewTypePurchaseHistoryCancelCollectionDialog()
        {
            // The event name is the same string as this page's step, "CancelCollection"; they are
            // separate values that only match as text.
            CancelCollectionEvent = TorvarelEventType.BuildEvent(this, "CancelCollection");
            BackEvent = TorvarelEventType.BuildEvent(this, "Back");
        }
    }
}
