/*
 * Describes the send-an-item question on whether to book a collection, an options page with Yes
 * and No events created once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class
        TorvarelViewTypeSendAnItemCollectionBookCollectionOption : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep =>
            "CollectionBookCollectionOption";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "BookCollectionOption"
        };

        /// <summary>
        /// The property lacks the Event suffix the other views use; the event name is the same
        /// "Yes" string.
        /// </summary>
        public TorvarelEventType Yes { get; }

        public TorvarelEventType No { get; }

        public TorvarelViewTypeSendAnItemCollectionBookCollectionOption()
        {
            Yes = TorvarelEventType.BuildEvent(this, "Yes");

            No = TorvarelEventType.BuildEvent(this, "No");
        }
    }
}
