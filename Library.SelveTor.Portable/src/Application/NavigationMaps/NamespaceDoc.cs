namespace Library.SelveTor.Portable.Application.NavigationMaps
{
    /// <summary>
    /// Navigation maps between the journeys' pages.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
