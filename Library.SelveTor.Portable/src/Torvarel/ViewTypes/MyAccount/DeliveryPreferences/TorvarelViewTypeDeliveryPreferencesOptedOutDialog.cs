/*
 * Models the opt-out confirmation dialog. Tags append OptOut and Confirm to the base tags, the
 * step is ConfirmOptOut, and one Ok event is built at construction.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesOptedOutDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"OptOut", "Confirm"}).ToArray();
        public override string PageApplicationStep => "ConfirmOptOut";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ConfirmOptOutPage;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesOptedOutDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
