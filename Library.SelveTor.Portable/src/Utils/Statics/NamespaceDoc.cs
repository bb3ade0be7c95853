namespace Library.SelveTor.Portable.Utils.Statics
{
    /// <summary>
    /// Static values shared by the helpers in Utils.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
