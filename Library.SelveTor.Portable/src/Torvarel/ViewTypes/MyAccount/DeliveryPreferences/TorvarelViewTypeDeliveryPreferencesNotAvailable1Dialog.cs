/*
 * Models the first not-available dialog: the base tags plus DeliveryPreferencesNotAvailable1, the
 * matching step and template, and a single Ok event built at construction.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesNotAvailable1Dialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] { "DeliveryPreferencesNotAvailable1" }).ToArray();
        public override string PageApplicationStep => "DeliveryPreferencesNotAvailable1";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.DeliveryPreferencesNotAvailable1Page;
        public TorvarelEventType OkEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesNotAvailable1Dialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
        }
    }
}
