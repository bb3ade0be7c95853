namespace Library.SelveTor.Portable.Services.OutOfHours
{
    /// <summary>
    /// Out-of-hours services.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
