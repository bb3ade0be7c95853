namespace Library.SelveTor.Portable.Models.BLE
{
    /// <summary>
    /// Bluetooth models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
