namespace Library.SelveTor.Portable.Constants
{
    /// <summary>
    /// Constant values shared by the journeys.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
