/*
 * Pairs a visibility group type with a readable name from a static table. The constructor assigns
 * through the VisibilityGroupType setter, which copies the table's name into Name when the type
 * changes. Name has no public setter, so it changes only when the type does. Barcode2DData
 * compares VisibilityGroupType with its tracked returns groups.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Utils.Barcode
{
    public class ProductVisibilityGroup
    {
        /// <summary>
        /// Defaults to None. Because the backing field already starts at None, passing None skips
        /// the setter's work and leaves Name empty.
        /// </summary>
        public ProductVisibilityGroup(ProductVisibilityGroupType visibilityGroupType = ProductVisibilityGroupType.None)
        {
            VisibilityGroupType = visibilityGroupType;
        }

        private ProductVisibilityGroupType _visibilityGroupType = ProductVisibilityGroupType.None;
        public ProductVisibilityGroupType VisibilityGroupType
        {
            get => _visibilityGroupType;
            set
            {
                // An unchanged value does nothing, so reassigning the same type keeps Name as it
                // is.
                if (_visibilityGroupType != value)
                {
                    _visibilityGroupType = value;

                    // A type without an entry, such as None, leaves Name at whatever it held
                    // before.
                    if (visibilityGroupNames.TryGetValue(value, out string name))
                    {
                        Name = name;
                    }
                }
            }
        }

        /// <summary>
        /// Empty until a type that has a table entry is assigned.
        /// </summary>
        public string Name { get; private set; } = string.Empty;

        /// <summary>
        /// Shared by every instance; it has 31 entries, one readable name per listed type, and none
        /// for None.
        /// </summary>
        private static Dictionary<ProductVisibilityGroupType, string> visibilityGroupNames = new Dictionary<ProductVisibilityGroupType, string>
        {
            { ProductVisibilityGroupType.First_SecondClassAccountParcelsSTL, "1st-2nd Class Account Parcels STL" },
            { ProductVisibilityGroupType.ImportDEUKTracked24, "Import DE UK Tracked 24" },
            { ProductVisibilityGroupType.ImportDEUKTracked48, "Import DE UK Tracked 48" },
            { ProductVisibilityGroupType.ImportDEUKTrackedReturns24, "Import DE UK Tracked Returns 24" },
            { ProductVisibilityGroupType.ImportDEUKTrackedReturns48, "Import DE UK Tracked Returns 48" },
            { ProductVisibilityGroupType.InternationalImportUKStandardOnlyPAVisible, "International Import UK Standard-Only PA visible" },
            { ProductVisibilityGroupType.InternationalImportUKStandardPAAndDC, "International Import UK Standard-PA and DC" },
            { ProductVisibilityGroupType.InternationalSigned, "International Signed" },
            { ProductVisibilityGroupType.InternationalStandardExport, "International Standard Export" },
            { ProductVisibilityGroupType.InternationalTracked, "International Tracked" },
            { ProductVisibilityGroupType.InternationalTrackedAndSigned, "International Tracked and Signed" },
            { ProductVisibilityGroupType.LegacyTrackedReturnsAndMOR, "Legacy Tracked Returns and MOR" },
            { ProductVisibilityGroupType.RM24_48Parcels, "RM 24-48 Parcels" },
            { ProductVisibilityGroupType.SelveTorSignedFor, "SelveTor Signed For" },
            { ProductVisibilityGroupType.SelveTorTracked24, "SelveTor Tracked 24" },
            { ProductVisibilityGroupType.SelveTorTracked48, "SelveTor Tracked 48" },
            { ProductVisibilityGroupType.SelveTorTrackedReturns24, "SelveTor Tracked Returns 24" },
            { ProductVisibilityGroupType.SelveTorTrackedReturns48, "SelveTor Tracked Returns 48" },
            { ProductVisibilityGroupType.SpecialDeliveryGuaranteed1pm, "Special Delivery Guaranteed 1pm" },
            { ProductVisibilityGroupType.SpecialDeliveryGuaranteed9am, "Special Delivery Guaranteed 9am" },
            { ProductVisibilityGroupType.SpecialDeliveryGuaranteedReturns, "Special Delivery Guaranteed Returns" },
            { ProductVisibilityGroupType.StandardProducts_NotVisible, "Standard Products - Not visible" },
            { ProductVisibilityGroupType.USOFirstClassLLCI, "USO First Class LL CI" },
            { ProductVisibilityGroupType.USOFirstClassLLUK, "USO First Class LL UK" },
            { ProductVisibilityGroupType.USOFirstClassParcelsCI, "USO First Class Parcels CI" },
            { ProductVisibilityGroupType.USOFirstClassParcelsUK, "USO First Class Parcels UK" },
            { ProductVisibilityGroupType.USORMParcelsBPL, "USO RM Parcels BPL" },
            { ProductVisibilityGroupType.USOSecondClassLLCI, "USO Second Class LL CI" },
            { ProductVisibilityGroupType.USOSecondClassLLUK, "USO Second Class LL UK" },
            { ProductVisibilityGroupType.USOSecondClassParcelsCI, "USO Second Class Parcels CI" },
            { ProductVisibilityGroupType.USOSecondClassParcelsUK, "USO Second Class Parcels UK" }
        };
    }
}
