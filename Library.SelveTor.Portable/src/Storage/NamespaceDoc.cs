namespace Library.SelveTor.Portable.Storage
{
    /// <summary>
    /// Local storage of the library.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
