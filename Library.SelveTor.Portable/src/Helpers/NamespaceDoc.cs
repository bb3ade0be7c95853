namespace Library.SelveTor.Portable.Helpers
{
    /// <summary>
    /// Helpers. Those in use are in Utils.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
