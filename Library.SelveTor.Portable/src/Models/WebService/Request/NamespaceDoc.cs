namespace Library.SelveTor.Portable.Models.WebService.Request
{
    /// <summary>
    /// Request models. Those in use are in Models.WebService.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
