namespace Library.SelveTor.Portable.Models.WebService.Response
{
    /// <summary>
    /// Response models. Those in use are in Models.WebService.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
