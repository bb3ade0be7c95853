/*
 * Lists two sort orders; MostRecentlyTracked is zero and so the default.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum RecentlyTrackedItemsSortType
    {
        MostRecentlyTracked,
        EventDate
    }
}
