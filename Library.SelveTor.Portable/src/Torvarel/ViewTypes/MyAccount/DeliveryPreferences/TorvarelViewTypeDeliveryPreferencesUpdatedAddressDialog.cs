/*
 * Defines two address-confirmation dialogs that share the same tags: the base tags plus
 * AddressViaPathfinder and ConfirmAddress. Each has a single Ok event. Only the step and template
 * tell them apart: the NoDp class reports ConfirmAddressNoDP and the WithDp class reports
 * ConfirmAddress.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesUpdatedAddressNoDpDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        /// <summary>
        /// These tags are identical to the WithDp dialog's, so code that must tell the two dialogs
        /// apart has to use the step or the template.
        /// </summary>
        public override string[] Tags => BaseTags.Concat(new[] {"AddressViaPathfinder", "ConfirmAddress"}).ToArray();
        public override string PageApplicationStep => "ConfirmAddressNoDP";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ConfirmAddressNoDpPage;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesUpdatedAddressNoDpDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
    
    public class TorvarelViewTypeDeliveryPreferencesUpdatedAddressWithDpDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"AddressViaPathfinder", "ConfirmAddress"}).ToArray();
        public override string PageApplicationStep => "ConfirmAddress";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ConfirmAddressPage;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesUpdatedAddressWithDpDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
