namespace Library.SelveTor.Portable.Torvarel.Events
{
    /// <summary>
    /// Analytics events of the view types.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
