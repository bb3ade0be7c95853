/*
 * Models the second not-available dialog. Its tag, step and template all use
 * DeliveryPreferencesNotAvailable2, and its only event, Ok, is built once in the constructor.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesNotAvailable2DialogMultiOccupancy : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] { "DeliveryPreferencesNotAvailable2" }).ToArray();
        public override string PageApplicationStep => "DeliveryPreferencesNotAvailable2";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.DeliveryPreferencesNotAvailable2Page;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesNotAvailable2DialogMultiOccupancy()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
