namespace Library.SelveTor.Portable.Helper
{
    /// <summary>
    /// Helpers. Those in use are in Utils.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
