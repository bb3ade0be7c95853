/*
 * Holds one retrieve field name, PAFDeliveryPointSuffix, at value zero.
 */
namespace Library.SelveTor.Portable.Models.PostcodeAnywhere
{
    public enum PostcodeAnywhereRetrieveFieldName
    {
        PAFDeliveryPointSuffix
    }
}
