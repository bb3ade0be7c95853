namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// The child item shown under a group header of the history list.
    /// </summary>
    public class TransactionExpandableListItem
    {
    }
}
