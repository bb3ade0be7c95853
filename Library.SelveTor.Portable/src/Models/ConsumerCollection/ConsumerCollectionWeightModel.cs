/*
 * Describes one package format choice with its weight, limits, price and safe place eligibility.
 * Setting the format identifier also derives a key with its spaces removed.
 */
namespace Library.SelveTor.Portable.Models.ConsumerCollection
{
    public class ConsumerCollectionWeightModel
    {
        public int Index { get; set; }
        public int Weight { get; set; }
        
        private string _packageFormatIdentifier;
        public string PackageFormatIdentifier
        {
            get => _packageFormatIdentifier;
            set
            {
                _packageFormatIdentifier = value;
                // For example, "Large Letter" gives the key "LargeLetter"; a null value throws
                // here, so the constructor needs a non-null identifier.
                PackageFormatIdentifierKey = value.Replace(" ", string.Empty);
            }
        }
        /// <summary>
        /// Set this through PackageFormatIdentifier to keep the two in step, because a direct set
        /// is not copied back.
        /// </summary>
        public string PackageFormatIdentifierKey { get; set; }
        public string MaxWeight { get; set; }
        public string Description { get; set; }
        public string CollectionTypeDescription { get; set; }
        public string ItemBarcodeId { get; set; }
        public string ProductFamilyName { get; set; }
        public decimal Price { get; set; }
        public bool IsEligibleForSafePlace { get; set; }

        public ConsumerCollectionWeightModel(string packageFormatIdentifier, string maxWeight, string description)
        {
            PackageFormatIdentifier    = packageFormatIdentifier;
            MaxWeight = maxWeight;
            Description = description;
        }
    }
}
