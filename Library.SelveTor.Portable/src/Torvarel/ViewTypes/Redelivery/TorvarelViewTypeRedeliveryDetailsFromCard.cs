/*
 * Describes the redelivery details-from-card step, an Options page under the "Redelivery" name.
 * FindAddress is built with BuildAddressFinderNavigationEvent and typed
 * TorvarelEventTypeAddressFinderNavigation. WhenToDeliver is a plain event. Both are built once in
 * the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    #region TorvarelViewTypeRedeliveryDetailsFromCard

    public class TorvarelViewTypeRedeliveryDetailsFromCard : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "DetailsFromCard";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }
        public TorvarelEventType WhenToDeliverEvent { get; }

        public TorvarelViewTypeRedeliveryDetailsFromCard() : base()
        {
            this.FindAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
            this.WhenToDeliverEvent = TorvarelEventType.BuildEvent(this, "WhenToDeliver");
        }
    }

    #endregion TorvarelViewTypeRedeliveryDetailsFromCard
}
