/*
 * Models the confirm-delete-preferences dialog. Tags append DeletePreferences and Confirm to the
 * base tags, the step is ConfirmDeletePreferences, and a single Ok event is built in the
 * constructor.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesDeletedDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"DeletePreferences", "Confirm"}).ToArray();
        public override string PageApplicationStep => "ConfirmDeletePreferences";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ConfirmDeletePreferencesPage;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesDeletedDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
