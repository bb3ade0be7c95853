/*
 * Guest page for delivering to the customer's own address, plus its confirmation page. The page
 * builds four events when constructed. Two of them share the name ConfirmYourEmail and differ only
 * in trigger type. The confirmation has no events and turns on IncludeConversionData.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightDeliverToMyAddress : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "DeliverToMyAddress" };

        public override string PageApplicationStep => "Guest|DeliverToMyAddress";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType ConfirmYourEmailEvent { get; }

        public TorvarelEventType DeliveryTermsAndConditionsEvent { get; }

        public TorvarelEventType SubmitEvent { get; }

        public TorvarelEventType ConfirmYourEmailTooltipEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightDeliverToMyAddress()
            : base()
        {
            ConfirmYourEmailEvent = TorvarelEventType.BuildEvent(this, eventName: "ConfirmYourEmail");
            // Reported with the Link trigger type, matching the terms link on the safe-place and
            // neighbour pages.
            DeliveryTermsAndConditionsEvent = TorvarelEventType.BuildEvent(this, "DeliveryTermsAndConditions", TorvarelActionTriggerType.Link);
            // This page reports Submit where the safe-place and neighbour pages report Continue.
            SubmitEvent = TorvarelEventType.BuildEvent(this, eventName: "Submit");
            ConfirmYourEmailTooltipEvent = TorvarelEventType.BuildEvent(this, "ConfirmYourEmail", TorvarelActionTriggerType.Tooltip);
        }
    }

    public class TorvarelViewTypeAnonRedeliveryInflightDeliverToMyAddressThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "DeliverToMyAddress", "ThankYou" };

        public override string PageApplicationStep => "Guest|DeliverToMyAddressThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
