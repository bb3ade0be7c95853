/*
 * Models the delete-preferences dialog. Its Tags add DeletePreferences to the base tags, and its
 * Continue and Cancel events are built once at construction, so repeated reads return the same
 * objects.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesConfirmDeleteDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"DeletePreferences"}).ToArray();
        public override string PageApplicationStep => "DeletePreferences";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.DeletePreferencesPage;
        public TorvarelEventType Continue { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesConfirmDeleteDialog()
        {
            Continue = TorvarelEventType.BuildEvent(this, "Continue");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
}
