namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// The group header of one grouped history row.
    /// </summary>
    public class TransactionExpandableGroupHeader
    {
    }
}
