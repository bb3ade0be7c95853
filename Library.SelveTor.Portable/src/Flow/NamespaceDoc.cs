namespace Library.SelveTor.Portable.Flow
{
    /// <summary>
    /// Journey flow state.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
