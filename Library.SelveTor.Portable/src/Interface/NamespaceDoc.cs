namespace Library.SelveTor.Portable.Interface
{
    /// <summary>
    /// Interfaces. Those in use are in Interfaces.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
