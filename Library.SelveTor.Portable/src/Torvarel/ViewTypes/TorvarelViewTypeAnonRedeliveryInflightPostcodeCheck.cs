/*
 * Holds the shared base for guest delivery-change pages and the postcode check page. The base
 * fixes the guest flag and derives the application name from journeyName, which every subclass
 * also puts first in its tags. The postcode page builds three events at construction.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public abstract class TorvarelViewTypeAnonRedeliveryInflightBase : TorvarelViewTypeRedeliveryInflightTopLevelBase
    {
        /// <summary>
        /// Set by a field initializer, so the value is in place before any base constructor runs.
        /// The field is mutable, and changing it alters both the application name and the tags,
        /// since both are read on each access.
        /// </summary>
        protected string journeyName = "ChangeDeliveryOption";

        /// <summary>
        /// With the default journeyName this yields "Guest|ChangeDeliveryOption".
        /// </summary>
        public override string PageApplicationName => $"Guest|{journeyName}";

        public override bool IsGuestPage => true;

        protected TorvarelViewTypeAnonRedeliveryInflightBase()
            : base()
        {
        }
    }

    public class TorvarelViewTypeAnonRedeliveryInflightPostcodeCheck : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "BookARedelivery" };

        public override string PageApplicationStep => "Guest|BookARedelivery";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType PostcodeTooltipEvent { get; }

        public TorvarelEventType PostcodeSearchEvent { get; }

        public TorvarelEventType ContinueEvent { get; }

        public override bool IncludeProductDataAttributes => false;

        public override bool IncludeProductDataSelection => false;

        public TorvarelViewTypeAnonRedeliveryInflightPostcodeCheck()
            : base()
        {
            PostcodeTooltipEvent = TorvarelEventType.BuildEvent(this, "PostcodeMessage", TorvarelActionTriggerType.Tooltip);
            PostcodeSearchEvent = TorvarelEventType.BuildEvent(this, eventName: "PostcodeCheck");
            ContinueEvent = TorvarelEventType.BuildEvent(this, eventName: "Continue");
        }
    }
}
