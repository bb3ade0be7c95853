namespace Library.SelveTor.Portable.ApiFactory
{
    /// <summary>
    /// Factories of the API clients.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
