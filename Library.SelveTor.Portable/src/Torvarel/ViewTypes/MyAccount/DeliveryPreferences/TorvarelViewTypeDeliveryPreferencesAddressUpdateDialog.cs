/*
 * Models the address-update dialog of the delivery-preferences flow. Its Tags are the base tags
 * plus AddressUpdate, rebuilt on each access, and its Update and Cancel events are created once in
 * the constructor.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesAddressUpdateDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"AddressUpdate"}).ToArray();
        public override string PageApplicationStep => "AddressUpdate";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.AddressUpdatePage;
        public TorvarelEventType UpdateEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesAddressUpdateDialog()
        {
            UpdateEvent = TorvarelEventType.BuildEvent(this, "Update");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }
}
