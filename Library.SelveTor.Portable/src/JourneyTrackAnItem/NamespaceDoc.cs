namespace Library.SelveTor.Portable.JourneyTrackAnItem
{
    /// <summary>
    /// Track-an-item journey logic. The models in use are in Models.TrackAnItem.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
