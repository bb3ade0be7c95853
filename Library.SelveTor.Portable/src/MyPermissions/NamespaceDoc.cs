namespace Library.SelveTor.Portable.MyPermissions
{
    /// <summary>
    /// Permission checks.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
