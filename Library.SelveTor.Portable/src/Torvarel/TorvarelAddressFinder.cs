/*
 * Pairs the address search view and its find event with the view that shows the results;
 * SearchViewType is always taken from the event's own view.
 */
namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelAddressFinder
    {
        public TorvarelAddressFinder(TorvarelViewType addressFinderResultViewType, TorvarelEventType findAddressEvent)
        {
            ResultViewType = addressFinderResultViewType;
            SearchViewType = findAddressEvent.TorvarelViewType;
            FindAddressEvent = findAddressEvent;
        }

        public TorvarelViewType SearchViewType { get; }
        public TorvarelEventType FindAddressEvent { get; }
        public TorvarelViewType ResultViewType { get; }
    }
}
