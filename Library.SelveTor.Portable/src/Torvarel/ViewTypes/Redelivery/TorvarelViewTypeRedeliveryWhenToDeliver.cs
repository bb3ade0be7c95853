/*
 * Describes the when-to-deliver redelivery page. It uses the options template and adds a
 * check-details event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryWhenToDeliver : TorvarelViewTypeRedeliveryBase
    {
        #region Properties

        public override string PageApplicationStep => "WhenToDeliver";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType CheckDetailsEvent { get; }

        #endregion

        #region Constructors

        public TorvarelViewTypeRedeliveryWhenToDeliver()
        {
            // Built once from this instance, so each read of CheckDetailsEvent returns the same
            // event.
            CheckDetailsEvent = TorvarelEventType.BuildEvent(this, "CheckDetails");
        }

        #endregion
    }
}
