/*
 * Holds one expandable transaction history entry: an id, its group header and its child item.
 */
namespace SelveTor.Droid.JourneyMyHistory
{
    public class TransactionHistoryExpandabeData
    {
        public int Id { get; set; }
        public TransactionExpandableGroupHeader Headers { get; set; }

        public TransactionExpandableListItem DataChild { get; set; }
    }
}
