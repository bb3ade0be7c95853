namespace Library.SelveTor.Portable.Models.JourneyMenu
{
    /// <summary>
    /// Journey menu models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
