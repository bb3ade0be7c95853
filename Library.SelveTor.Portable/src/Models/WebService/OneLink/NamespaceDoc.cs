namespace Library.SelveTor.Portable.Models.WebService.OneLink
{
    /// <summary>
    /// Deep link models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
