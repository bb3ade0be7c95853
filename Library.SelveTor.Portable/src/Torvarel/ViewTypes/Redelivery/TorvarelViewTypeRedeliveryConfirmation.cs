/*
 * Describes the redelivery confirmation step as an Information page under the "Redelivery" name.
 * The constructor builds two events from this page: ArrangeAnotherRedelivery, and one named
 * "RedeliveryHistory". The landing page uses the same event name, but each event is built against
 * its own page.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    #region TorvarelViewTypeRedeliveryConfirmation

    public class TorvarelViewTypeRedeliveryConfirmation : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "Confirmation";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public TorvarelEventType ArrangeAnotherRedeliveryEvent { get; }
        public TorvarelEventType RedeliveryHistoryEvent { get; }

        public TorvarelViewTypeRedeliveryConfirmation() : base()
        {
            this.ArrangeAnotherRedeliveryEvent = TorvarelEventType.BuildEvent(this, "ArrangeAnotherRedelivery");
            this.RedeliveryHistoryEvent = TorvarelEventType.BuildEvent(this, "RedeliveryHistory");
        }
    }

    #endregion TorvarelViewTypeRedeliveryConfirmation
}
