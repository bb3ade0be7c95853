namespace Library.SelveTor.Portable.Models.CardApplication
{
    /// <summary>
    /// Card application models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
