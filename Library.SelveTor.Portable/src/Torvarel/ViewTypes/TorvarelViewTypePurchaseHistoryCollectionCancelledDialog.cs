/*
 * Describes the "CollectionCancelled" step of the "PurchaseHistory" application, with constant
 * tags, step and template and a single ok event built in the constructor. Its tags repeat the
 * cancel-collection dialog's three tags and add "CollectionCancelled" as the fourth, and its step
 * is that last tag alone.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryCollectionCancelledDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "CancelCollection", "CollectionCancelled" };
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
                return "CollectionCancelled";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.CollectionCancelledPage;
            }
        }

        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypePurchaseHistoryCollectionCancelledDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
