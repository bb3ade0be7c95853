namespace Library.SelveTor.Portable.Extension
{
    /// <summary>
    /// Extension methods. Those in use are in Extensions and Torvarel.Extensions.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
