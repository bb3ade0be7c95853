namespace Library.SelveTor.Portable.Models.RedeliveryInflight.Enum
{
    /// <summary>
    /// Enums of the in-flight redelivery models. The redelivery option enums are in Enums.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
