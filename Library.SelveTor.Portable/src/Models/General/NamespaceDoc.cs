namespace Library.SelveTor.Portable.Models.General
{
    /// <summary>
    /// General models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
