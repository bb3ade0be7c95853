namespace Library.SelveTor.Portable.Models.Basket
{
    /// <summary>
    /// Basket models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
