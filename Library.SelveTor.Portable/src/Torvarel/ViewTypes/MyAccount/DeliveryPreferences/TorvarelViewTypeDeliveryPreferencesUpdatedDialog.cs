/*
 * Models the delivery-preferences confirmation dialog. Tags add ConfirmDP to the base tags, the
 * step is ConfirmDeliveryPreferences, and its single Ok event is built once at construction.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesUpdatedDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"ConfirmDP"}).ToArray();
        public override string PageApplicationStep => "ConfirmDeliveryPreferences";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ConfirmDeliveryPreferencesPage;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesUpdatedDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
