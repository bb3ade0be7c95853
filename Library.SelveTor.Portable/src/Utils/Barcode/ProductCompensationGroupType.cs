/*
 * Nine compensation groups with implicit values from None at 0, so an unset field reads None;
 * declaration order sets each number.
 */
namespace Library.SelveTor.Portable.Utils.Barcode
{
    public enum ProductCompensationGroupType
    {
        None,
        SelveTorTracked24,
        SelveTorTracked48,
        SelveTorSignedFor1stClass,
        SelveTorSignedFor2ndClass,
        SelveTor1stClass,
        SelveTor2ndClass,
        InternationalStandard,
        InternationalEconomy,
    }
}
