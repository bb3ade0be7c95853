namespace Library.SelveTor.Portable.Services.ModernHttpClientInternet
{
    /// <summary>
    /// Internet access checks.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
