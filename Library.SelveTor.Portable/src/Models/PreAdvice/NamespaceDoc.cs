namespace Library.SelveTor.Portable.Models.PreAdvice
{
    /// <summary>
    /// Pre-advice models. The pre-advice of a tracked item is Models.WebService.Preadvice.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
