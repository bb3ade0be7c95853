namespace Library.SelveTor.Portable.Models.RedeliveryInflight.SubModels
{
    /// <summary>
    /// Parts of the in-flight redelivery models.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
