/*
 * Describes two error pages of the purchase history screens that share an abstract base. The base
 * builds the try-again and cancel events, and each subclass supplies only its own tags, step and
 * template. Both subclasses report "PurchaseHistoryError" as the application name and differ only
 * in whether their step, last tag and template name a server error or other errors.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public abstract class TorvarelViewTypePurchaseHistoryErrorDialog : TorvarelViewType
    {
        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        /// <summary>
        /// Protected, so only the subclasses construct it. The events are built here before the
        /// subclass constructor body runs; this works because the subclass overrides are constant
        /// getters that read no instance fields, so keep them that way.
        /// </summary>
        protected TorvarelViewTypePurchaseHistoryErrorDialog()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }

    public class TorvarelViewTypePurchaseHistoryInternetErrorDialog : TorvarelViewTypePurchaseHistoryErrorDialog
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "ServerError" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "PurchaseHistoryError";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "ServerError";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ServerErrorPage;
            }
        }
    }

    public class TorvarelViewTypePurchaseHistoryOtherErrorDialog : TorvarelViewTypePurchaseHistoryErrorDialog
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "OtherErrors" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "PurchaseHistoryError";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "OtherErrors";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.OtherErrorsPage;
            }
        }
    }
}
