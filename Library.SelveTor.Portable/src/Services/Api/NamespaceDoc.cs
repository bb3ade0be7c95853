namespace Library.SelveTor.Portable.Services.Api
{
    /// <summary>
    /// Service API contracts of the library.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
