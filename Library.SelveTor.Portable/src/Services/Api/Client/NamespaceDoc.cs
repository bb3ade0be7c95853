namespace Library.SelveTor.Portable.Services.Api.Client
{
    /// <summary>
    /// Clients of the service APIs.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
