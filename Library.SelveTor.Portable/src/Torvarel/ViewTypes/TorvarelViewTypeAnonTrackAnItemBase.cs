/*
 * Base for guest track-an-item pages. It marks them as guest pages and derives the application
 * name from a mutable journeyName field, giving "Guest|TrackAnItem" by default.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public abstract class TorvarelViewTypeAnonTrackAnItemBase : TorvarelViewTypeAnonBase
    {
        protected string journeyName = "TrackAnItem";

        public override string PageApplicationName => $"Guest|{journeyName}";

        public override bool IsGuestPage => true;

        protected TorvarelViewTypeAnonTrackAnItemBase()
            : base()
        {
        }
    }
}
