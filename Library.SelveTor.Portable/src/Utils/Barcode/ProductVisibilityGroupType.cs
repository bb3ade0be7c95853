/*
 * Lists 32 product visibility groups with implicit values, from None at 0 to
 * USOSecondClassParcelsUK at 31. An unset field therefore reads as None, and each value depends on
 * its position in the list.
 */
namespace Library.SelveTor.Portable.Utils.Barcode
{
    public enum ProductVisibilityGroupType
    {
        None,
        /// <summary>
        /// The members after None are in alphabetical order. A name inserted in its alphabetical
        /// place shifts every later number; for example, StandardProducts_NotVisible is currently
        /// 22.
        /// </summary>
        First_SecondClassAccountParcelsSTL,
        ImportDEUKTracked24,
        ImportDEUKTracked48,
        ImportDEUKTrackedReturns24,
        ImportDEUKTrackedReturns48,
        InternationalImportUKStandardOnlyPAVisible,
        InternationalImportUKStandardPAAndDC,
        InternationalSigned,
        InternationalStandardExport,
        InternationalTracked,
        InternationalTrackedAndSigned,
        LegacyTrackedReturnsAndMOR,
        RM24_48Parcels,
        SelveTorSignedFor,
        SelveTorTracked24,
        SelveTorTracked48,
        SelveTorTrackedReturns24,
        SelveTorTrackedReturns48,
        SpecialDeliveryGuaranteed1pm,
        SpecialDeliveryGuaranteed9am,
        SpecialDeliveryGuaranteedReturns,
        StandardProducts_NotVisible,
        USOFirstClassLLCI,
        USOFirstClassLLUK,
        USOFirstClassParcelsCI,
        USOFirstClassParcelsUK,
        USORMParcelsBPL,
        USOSecondClassLLCI,
        USOSecondClassLLUK,
        USOSecondClassParcelsCI,
        USOSecondClassParcelsUK,
    }
}
