namespace Library.SelveTor.Portable.Managers
{
    /// <summary>
    /// Managers of shared state.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
