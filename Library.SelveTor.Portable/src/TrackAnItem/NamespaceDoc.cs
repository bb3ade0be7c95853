namespace Library.SelveTor.Portable.TrackAnItem
{
    /// <summary>
    /// Track-an-item logic. The models in use are in Models.TrackAnItem.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
