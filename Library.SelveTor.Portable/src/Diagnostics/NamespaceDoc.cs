namespace Library.SelveTor.Portable.Diagnostics
{
    /// <summary>
    /// Diagnostics of the device and the app.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
