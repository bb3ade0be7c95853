namespace Library.SelveTor.Portable.Models.Payment
{
    /// <summary>
    /// Payment models. The payment page is reached through the transactions requests.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
