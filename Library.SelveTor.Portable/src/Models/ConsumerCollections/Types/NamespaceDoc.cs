namespace Library.SelveTor.Portable.Models.ConsumerCollections.Types
{
    /// <summary>
    /// Consumer collection type models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
