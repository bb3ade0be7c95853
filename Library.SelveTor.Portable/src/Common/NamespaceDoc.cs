namespace Library.SelveTor.Portable.Common
{
    /// <summary>
    /// Shared constants and types. Named by the app's using directives; nothing is declared in it
    /// yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
