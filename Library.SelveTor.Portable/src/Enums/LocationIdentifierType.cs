/*
 * Lists two location identifier kinds; ServicesNearYou is zero and the default.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum LocationIdentifierType
    {
        ServicesNearYou,
        RedeliveryInflight
    }
}
