namespace Library.SelveTor.Portable.Models.TradingAccount
{
    /// <summary>
    /// Trading account models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
