namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Unsorted is the default value, zero. Default, Date and Status are the names the sort
    /// buttons use for the same three orders.
    /// </summary>
    public enum MyCollectionsSortType
    {
        Unsorted, 
        ByDate,
        ByStatus,
        Default = Unsorted,
        Date = ByDate,
        Status = ByStatus
    }
}
