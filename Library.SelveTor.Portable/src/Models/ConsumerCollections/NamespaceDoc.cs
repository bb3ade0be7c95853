namespace Library.SelveTor.Portable.Models.ConsumerCollections
{
    /// <summary>
    /// Consumer collection models. Those in use are in Models.ConsumerCollection and Models.WebService.ConsumerCollection.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
