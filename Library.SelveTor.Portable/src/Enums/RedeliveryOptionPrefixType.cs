/*
 * Lists Default at zero, then INF, ADR and RED, numbered as the option groups.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum RedeliveryOptionPrefixType
    {
        Default,
        INF,
        ADR,
        RED
    }
}
