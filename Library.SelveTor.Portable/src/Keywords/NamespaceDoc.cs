namespace Library.SelveTor.Portable.Keywords
{
    /// <summary>
    /// Keyword lists.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
