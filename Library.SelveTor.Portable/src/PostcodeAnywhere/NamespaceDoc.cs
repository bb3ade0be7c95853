namespace Library.SelveTor.Portable.PostcodeAnywhere
{
    /// <summary>
    /// Address lookup. The models in use are in Models.PostcodeAnywhere.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
