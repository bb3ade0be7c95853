namespace Library.SelveTor.Portable.DataSync
{
    /// <summary>
    /// Keeping local data in step with the services.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
