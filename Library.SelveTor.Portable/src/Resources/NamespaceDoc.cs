namespace Library.SelveTor.Portable.Resources
{
    /// <summary>
    /// Resources of the library. The shared strings are in SharedResources.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
