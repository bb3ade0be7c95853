/*
 * Defines the two error dialogs of the delivery-preferences flow, one for server errors and one
 * for other errors. Both replace the base ManageAccount application name with
 * Address&DeliveryPreferencesError but keep the base tags. Each builds TryAgain and Cancel events
 * in its constructor. The two differ only in tag, step and template.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesServerErrorDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        /// <summary>
        /// Overrides only the application name, so Tags still begin with the base entries Account,
        /// ManageAccount and Address&amp;DeliveryPreferences.
        /// </summary>
        public override string PageApplicationName => "Address&DeliveryPreferencesError";
        public override string[] Tags => BaseTags.Concat(new[] { "ServerError" }).ToArray();
        public override string PageApplicationStep => "ServerError";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ServerErrorPage;
        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesServerErrorDialog()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
    
    /// <summary>
    /// Counterpart of the server-error dialog, using OtherErrors for its tag and step and
    /// OtherErrorsPage for its template.
    /// </summary>
    public class TorvarelViewTypeDeliveryPreferencesOtherErrorsDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string PageApplicationName => "Address&DeliveryPreferencesError";
        public override string[] Tags => BaseTags.Concat(new[] { "OtherErrors" }).ToArray();
        public override string PageApplicationStep => "OtherErrors";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OtherErrorsPage;
        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesOtherErrorsDialog()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
}
