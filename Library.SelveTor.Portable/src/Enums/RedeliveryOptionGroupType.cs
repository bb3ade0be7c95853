/*
 * Lists four int-backed option groups, numbered like the prefix codes INF, ADR and RED.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum RedeliveryOptionGroupType : int
    {
        Default,
        Inflight,
        AdvancedRedelivery,
        Redelivery
    }
}
