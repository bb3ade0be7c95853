/*
 * Two guest views of the delivery options screen: the normal one and a variant tagged
 * AlreadySubmitted. Both use the options template and switch off IncludeProductDataSelection. Only
 * the normal view also switches off IncludeProductDataAttributes and builds events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Page showing the delivery options.
    /// </summary>
    public class TorvarelViewTypeAnonRedeliveryInflightDisplayOptions : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "DisplayOptions" };

        public override string PageApplicationStep => "Guest|DisplayOptions";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override bool IncludeProductDataAttributes => false;

        public override bool IncludeProductDataSelection => false;

        public TorvarelEventType AvailableDateEvent { get; }

        public TorvarelEventType LocationEvent { get; }

        public TorvarelEventType ContinueEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightDisplayOptions()
            : base()
        {
            AvailableDateEvent = TorvarelEventType.BuildEvent(this, eventName: "AvailableDate");
            // The reported name is SelectLocation rather than the property's name, and it uses the
            // Dropdown trigger type.
            LocationEvent = TorvarelEventType.BuildEvent(this, "SelectLocation", TorvarelActionTriggerType.Dropdown);
            ContinueEvent = TorvarelEventType.BuildEvent(this, eventName: "Continue");
        }
    }

    public class TorvarelViewTypeAnonRedeliveryInflightDisplayOptionsAlreadySubmitted : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "DisplayOptions", "AlreadySubmitted" };

        public override string PageApplicationStep => "Guest|DisplayOptionsAlreadySubmitted";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        /// <summary>
        /// Leaves IncludeProductDataAttributes at the base's value, unlike the normal options page.
        /// </summary>
        public override bool IncludeProductDataSelection => false;
    }
}
