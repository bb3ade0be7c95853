/*
 * Single-member enum, so PAFDeliveryPointSuffix is 0 and the default value.
 */
namespace Library.SelveTor.Portable.Models.AddressFind
{
    public enum AddressFindFieldFormat
    {
        PAFDeliveryPointSuffix
    }
}
