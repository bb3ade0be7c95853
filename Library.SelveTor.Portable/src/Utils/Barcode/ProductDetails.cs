/*
 * Immutable product description, with every value set once by the constructor. The parameterless
 * form is the empty product: blank strings and both groups None. Barcode2DData uses it when no
 * code matches, and it fails every validity rule.
 */
namespace Library.SelveTor.Portable.Utils.Barcode
{
    public class ProductDetails
    {
        public string Code { get; } = string.Empty;
        public string Name { get; } = string.Empty;
        public string Category { get; } = string.Empty;
        public ProductVisibilityGroup VisibilityGroup { get; } = new ProductVisibilityGroup(ProductVisibilityGroupType.None);
        public ProductCompensationGroup CompensationGroup { get; } = new ProductCompensationGroup(ProductCompensationGroupType.None);
        /// <summary>
        /// Barcode2DData.IsValidForEpop decides from the groups and barcode fields and does not
        /// read this flag.
        /// </summary>
        public bool IsEligibleForEpop { get; } = false;

        public ProductDetails() { }

        public ProductDetails(string code,
                              string name,
                              string category,
                              ProductVisibilityGroupType visibilityGroupType,
                              ProductCompensationGroupType compensationGroupType,
                              bool isEligibleForEpop)
        {
            Code = code;
            Name = name;
            Category = category;
            VisibilityGroup = new ProductVisibilityGroup(visibilityGroupType);
            CompensationGroup = new ProductCompensationGroup(compensationGroupType);
            IsEligibleForEpop = isEligibleForEpop;
        }
    }
}
