/*
 * Describes the redelivery check-details step as an Information page under the "Redelivery" name.
 * It has one event, ConfirmRedelivery, which is built once in the constructor and kept for the
 * instance's lifetime.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    #region TorvarelViewTypeRedeliveryCheckDetails

    public class TorvarelViewTypeRedeliveryCheckDetails : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "CheckDetails";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public TorvarelEventType ConfirmRedeliveryEvent { get; }

        public TorvarelViewTypeRedeliveryCheckDetails() : base()
        {
            this.ConfirmRedeliveryEvent = TorvarelEventType.BuildEvent(this, "ConfirmRedelivery");
        }
    }

    #endregion TorvarelViewTypeRedeliveryCheckDetails
}
