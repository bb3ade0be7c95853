namespace Library.SelveTor.Portable.Models.PreAdvice.PreAdviceContract1
{
    /// <summary>
    /// Pre-advice contract models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
