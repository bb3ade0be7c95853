namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Unsorted is the default value, zero.
    /// </summary>
    public enum MyCollectionsSortType
    {
        Unsorted, 
        ByDate,
        ByStatus
    }
}
