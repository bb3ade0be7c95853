/*
 * Models the valid-safeplace dialog. Tags add ValidSafeplace to the base tags, and the Ok and
 * FindOutMore events are created once in the constructor, so each read returns the same objects.
 */
using Library.SelveTor.Portable.Enums;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences
{
    public class TorvarelViewTypeDeliveryPreferencesValidSafeplaceDialog : TorvarelViewTypeDeliveryPreferencesBase
    {
        public override string[] Tags => BaseTags.Concat(new[] {"ValidSafeplace"}).ToArray();
        public override string PageApplicationStep => "ValidSafeplace";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ValidSafeplacePage;
        public TorvarelEventType OkEvent { get; }
        public TorvarelEventType FindOutMoreEvent { get; }

        public TorvarelViewTypeDeliveryPreferencesValidSafeplaceDialog()
        {
            OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
            FindOutMoreEvent = TorvarelEventType.BuildEvent(this, "FindOutMore");
        }
    }
}
