/*
 * Describes the redelivery history page: its steps and history template, plus two events for
 * arranging another redelivery and deleting history.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryHistory : TorvarelViewTypeRedeliveryBase
    {
        #region Properties

        public override string[] PageNameCustomSteps => new[] { "History" };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.History;

        public override string PageApplicationStep => "RedeliveryHistory";

        public TorvarelEventType ArrangeAnotherRedeliveryEvent { get; }

        public TorvarelEventType DeleteHistoryEvent { get; }
        #endregion

        #region Constructors

        public TorvarelViewTypeRedeliveryHistory()
        {
            // Both events are built from this instance once per instance, and get-only properties
            // keep them fixed afterwards.
            ArrangeAnotherRedeliveryEvent = TorvarelEventType.BuildEvent(this, "ArrangeAnotherRedelivery");
            DeleteHistoryEvent = TorvarelEventType.BuildEvent(this, "DeleteHistory");
        }

        #endregion
    }
}
