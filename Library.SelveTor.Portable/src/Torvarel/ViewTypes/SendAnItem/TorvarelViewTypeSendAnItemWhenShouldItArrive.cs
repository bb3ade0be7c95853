/*
 * Describes the delivery-speed screen: step "ItemDetailsService", custom step
 * "WhenShouldItArrive", Options template, product data off. It builds three events in the
 * constructor, each with its own trigger choice.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemWhenShouldItArrive

    public class TorvarelViewTypeSendAnItemWhenShouldItArrive : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "ItemDetailsService";
        public override string[] PageNameCustomSteps => new[] { "WhenShouldItArrive" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType CompensationEvent { get; }
        public TorvarelEventType ViewSummaryEvent { get; }
        public TorvarelEventType EnterRecipientsDetailsEvent { get; }

        public TorvarelViewTypeSendAnItemWhenShouldItArrive() : base()
        {
            // Compensation is the only event in these screens built with the Dropdown trigger.
            // ViewSummary uses LinearLayout and EnterRecipientsDetails takes BuildEvent's default.
            this.CompensationEvent = TorvarelEventType.BuildEvent(this, "Compensation",
                TorvarelActionTriggerType.Dropdown);
            this.ViewSummaryEvent = TorvarelEventType.BuildEvent(this, "ViewSummary",
                TorvarelActionTriggerType.LinearLayout);
            this.EnterRecipientsDetailsEvent = TorvarelEventType.BuildEvent(this, "EnterRecipientsDetails");
        }
    }

    #endregion TorvarelViewTypeSendAnItemWhenShouldItArrive
}
