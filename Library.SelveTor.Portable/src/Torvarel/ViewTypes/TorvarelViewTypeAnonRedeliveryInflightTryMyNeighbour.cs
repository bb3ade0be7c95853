/*
 * Guest page for leaving a parcel with a neighbour, plus its confirmation page, in the
 * delivery-change journey. The page builds six events when constructed. These are a dropdown and a
 * tooltip for the neighbour choice, an email event and its tooltip, a terms link and Continue. The
 * confirmation has no events and turns on IncludeConversionData.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightTryMyNeighbour : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "TryMyNeighbour" };

        public override string PageApplicationStep => "Guest|TryMyNeighbour";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType ChoosePreferredNeighbourEvent { get; }

        public TorvarelEventType ConfirmYourEmailEvent { get; }

        public TorvarelEventType DeliveryTermsAndConditionsEvent { get; }

        public TorvarelEventType ContinueEvent { get; }

        public TorvarelEventType ChoosePreferredNeighbourTooltipEvent { get; }

        public TorvarelEventType ConfirmYourEmailTooltipEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightTryMyNeighbour()
            : base()
        {
            // The dropdown reports ChooseAPreferredNeighbour, while the matching tooltip below
            // reports ChoosePreferredNeighbour, so the two differ in name as well as trigger type.
            ChoosePreferredNeighbourEvent = TorvarelEventType.BuildEvent(this, "ChooseAPreferredNeighbour", TorvarelActionTriggerType.Dropdown);
            ConfirmYourEmailEvent = TorvarelEventType.BuildEvent(this, eventName: "ConfirmYourEmail");
            DeliveryTermsAndConditionsEvent = TorvarelEventType.BuildEvent(this, "DeliveryTermsAndConditions", TorvarelActionTriggerType.Link);
            ContinueEvent = TorvarelEventType.BuildEvent(this, eventName: "Continue");
            ChoosePreferredNeighbourTooltipEvent = TorvarelEventType.BuildEvent(this, "ChoosePreferredNeighbour", TorvarelActionTriggerType.Tooltip);
            // Named ConfirmYourEmailTooltip here, whereas the safe-place and my-address pages name
            // their email tooltip ConfirmYourEmail.
            ConfirmYourEmailTooltipEvent = TorvarelEventType.BuildEvent(this, "ConfirmYourEmailTooltip", TorvarelActionTriggerType.Tooltip);
        }
    }

    public class TorvarelViewTypeAnonRedeliveryInflightTryMyNeighbourThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "TryMyNeighbour", "ThankYou" };

        public override string PageApplicationStep => "Guest|TryMyNeighbourThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
