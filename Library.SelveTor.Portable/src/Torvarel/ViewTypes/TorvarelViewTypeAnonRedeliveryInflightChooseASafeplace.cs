/*
 * Describes the safe-place selection screen of the guest delivery-change journey and its
 * confirmation page. The selection page builds six events at construction. The confirmation page
 * has none and turns on IncludeConversionData. Tags run journey, location choice, safe place, then
 * ThankYou on the confirmation.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightChooseASafeplace : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "ChooseASafeplace" };

        public override string PageApplicationStep => "Guest|ChooseASafeplace";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType SafeplaceEvent { get; }

        public TorvarelEventType ConfirmYourEmailEvent { get; }

        public TorvarelEventType DeliveryTermsAndConditionsEvent { get; }

        public TorvarelEventType ContinueEvent { get; }

        public TorvarelEventType AddInstructionsEvent { get; }

        public TorvarelEventType ConfirmYourEmailTooltipEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightChooseASafeplace()
            : base()
        {
            // Calls that pass only eventName omit the trigger type and leave it to BuildEvent. The
            // terms and tooltip calls below pass Link and Tooltip explicitly.
            SafeplaceEvent = TorvarelEventType.BuildEvent(this, eventName: "Safeplace");
            ConfirmYourEmailEvent = TorvarelEventType.BuildEvent(this, eventName: "ConfirmYourEmail");
            // The terms link is reported with the Link trigger type rather than whatever
            // BuildEvent uses when none is given.
            DeliveryTermsAndConditionsEvent = TorvarelEventType.BuildEvent(this, "DeliveryTermsAndConditions", TorvarelActionTriggerType.Link);
            ContinueEvent = TorvarelEventType.BuildEvent(this, eventName: "Continue");
            AddInstructionsEvent = TorvarelEventType.BuildEvent(this, eventName: "AddInstructions");
            // Shares the name ConfirmYourEmail with the event above, so only the Tooltip trigger
            // type tells the two apart.
            ConfirmYourEmailTooltipEvent = TorvarelEventType.BuildEvent(this, "ConfirmYourEmail", TorvarelActionTriggerType.Tooltip);
        }
    }

    public class TorvarelViewTypeAnonRedeliveryInflightChooseASafeplaceThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "ChooseASafeplace", "ThankYou" };

        public override string PageApplicationStep => "Guest|ChooseASafeplaceThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
