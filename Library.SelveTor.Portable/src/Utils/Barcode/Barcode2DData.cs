/*
 * Holds the fields read from one 2D barcode, which BarcodeHelper's unpack methods fill after a
 * regex match. Setting Format also sets FormatDescription, and setting Product looks up
 * ProductDetails. IsValidForEpop uses that product's visibility and compensation groups to put it
 * in one of three categories: tracked returns, international, or UK. It then checks the fields
 * that category requires. Because the check is computed each time it is read, the order in which
 * properties are assigned does not affect the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Utils.Barcode
{
    public class Barcode2DData
    {
        /// <summary>
        /// Only the raw text is stored here; every other property keeps its default until a caller
        /// assigns it.
        /// </summary>
        public Barcode2DData(string barcode)
        {
            Barcode = barcode;
        }

        public string Barcode { get; }

        /// <summary>
        /// Compensation groups that make IsValidForEpop treat a product as UK; this category is
        /// tested last of the three.
        /// </summary>
        private readonly List<ProductCompensationGroupType> UkCompensationProductGroups = new List<ProductCompensationGroupType>()
        {
            ProductCompensationGroupType.SelveTorTracked24,
            ProductCompensationGroupType.SelveTorTracked48,
            ProductCompensationGroupType.SelveTorSignedFor1stClass,
            ProductCompensationGroupType.SelveTorSignedFor2ndClass,
            ProductCompensationGroupType.SelveTor1stClass,
            ProductCompensationGroupType.SelveTor2ndClass
        };

        /// <summary>
        /// Compensation groups for the international category, tested after tracked returns and
        /// before UK.
        /// </summary>
        private readonly List<ProductCompensationGroupType> InternationalStandardOrEconomicCompensationProductGroups = new List<ProductCompensationGroupType>()
        {
            ProductCompensationGroupType.InternationalStandard,
            ProductCompensationGroupType.InternationalEconomy
        };

        /// <summary>
        /// Visibility groups tested first, so a product here follows the returns rule even if its
        /// compensation group is also in one of the lists above.
        /// </summary>
        private readonly List<ProductVisibilityGroupType> TrackedReturnsVisibilityProductGroups = new List<ProductVisibilityGroupType>()
        {
            ProductVisibilityGroupType.SelveTorTrackedReturns24,
            ProductVisibilityGroupType.SelveTorTrackedReturns48
        };

        /// <summary>
        /// Defaults to "JGB" so a hand-built object passes the CountryId check; the unpack methods
        /// overwrite it with the parsed three letters.
        /// </summary>
        public string CountryId { get; set; } = "JGB";

        public string InformationTypeId { get; set; } = string.Empty;

        public string VersionId { get; set; } = string.Empty;

        private string _format = string.Empty;
        /// <summary>
        /// Assigning Format refreshes FormatDescription, e.g. "15" gives "Small Parcel" and an
        /// unknown id gives an empty string.
        /// </summary>
        public string Format
        {
            get => _format;
            set
            {
                _format = value;
                FormatDescription = BarcodeHelper.GetItemFormatDescriptionById(value);
            }
        }

        public string FormatDescription { get; private set; } = string.Empty;

        public string Class { get; set; } = string.Empty;

        public string MailType { get; set; } = string.Empty;

        public string UniqueIdentifier { get; set; } = string.Empty;

        private int? _itemWeight = null;
        /// <summary>
        /// Null when the weight field is blank or not a plain integer; the international and UK
        /// rules both require a value.
        /// </summary>
        public int? ItemWeight
        {
            get => _itemWeight;
            set
            {
                _itemWeight = value;
            }
        }

        public string WeightType { get; set; } = string.Empty;

        private double? _pricePaid = null;
        public double? PricePaid
        {
            get => _pricePaid;
            set
            {
                _pricePaid = value;
            }
        }

        private DateTime? _productionDate = null;
        /// <summary>
        /// Required by all three validity rules; null when the six-digit ddMMyy field does not
        /// parse.
        /// </summary>
        public DateTime? ProductionDate
        {
            get => _productionDate;
            set
            {
                _productionDate = value;
            }
        }

        private DateTime? _shippingDate = null;
        public DateTime? ShippingDate
        {
            get => _shippingDate;
            set
            {
                _shippingDate = value;
            }
        }

        private string _product = string.Empty;
        /// <summary>
        /// A changed value drives the ProductDetails lookup; reassigning the same value skips it.
        /// </summary>
        public string Product
        {
            get => _product;
            set
            {
                if (_product != value)
                {
                    _product = value;

                    if (!string.IsNullOrWhiteSpace(_product))
                    {
                        // Takes the first three characters and drops leading zeros, e.g. "00712"
                        // gives "7"; a non-blank value needs at least three characters for
                        // Substring(0, 3).
                        string productCode = _product.Substring(0, 3).TrimStart('0');

                        // Codes are compared ignoring case, and the first match wins; with no
                        // match the empty ProductDetails is used, as it is for a blank value.
                        ProductDetails = new ProductMapper().Products.FirstOrDefault(prod => prod.Code.Equals(productCode, StringComparison.OrdinalIgnoreCase)) ?? new ProductDetails();
                    }
                    else
                    {
                        ProductDetails = new ProductDetails();
                    }
                }
            }
        }

        /// <summary>
        /// Its compensation group is None by default, which fails every validity rule below.
        /// </summary>
        public ProductDetails ProductDetails { get; private set; } = new ProductDetails();//This is set in the obove Product above one

        public string MailPieceType { get; set; } = string.Empty;

        public string TrackingNumber { get; set; } = string.Empty;

        public string BuildingNumber { get; set; } = string.Empty;

        public string BuildingName { get; set; } = string.Empty;

        public string DestinationPostcodeAndDps { get; set; } = string.Empty;

        public string DestinationCountry { get; set; } = string.Empty;

        public string SenderPostcode { get; set; } = string.Empty;

        public string DespatchPostcode { get; set; } = string.Empty;

        public string RequiredAtDelivery { get; set; } = string.Empty;

        /// <summary>
        /// Compared with ProductDetails.Code, the looked-up code, not with the raw Product text.
        /// </summary>
        private static readonly string[] ProductsThatDoNotRequireTrackingNumber = new[] { "6", "8", "251", "253" };
        /// <summary>
        /// Compared with Format as parsed, which is two characters.
        /// </summary>
        private static readonly string[] FormatsThatDoNotRequireTrackingNumber = new[] { "15", "16" };

        /// <summary>
        /// Picks the first matching category in a fixed order and returns that category's rule. A
        /// product in none of the groups returns false, and so does the empty default
        /// ProductDetails.
        /// </summary>
        public bool IsValidForEpop
        {
            get
            {
                if (IsTrackedReturnsProduct())
                    return IsValidReturnsProduct();

                if (IsInternationalStandardOrEconomyProduct())
                    return IsValidInternationalStandardOrEconomyProduct();

                if (IsUkProduct())
                    return IsValidUkProduct();

                return false;
            }
        }
        private bool IsTrackedReturnsProduct()
        {
            return TrackedReturnsVisibilityProductGroups.Contains(ProductDetails.VisibilityGroup.VisibilityGroupType);
        }

        private bool IsInternationalStandardOrEconomyProduct()
        {
            return InternationalStandardOrEconomicCompensationProductGroups.Contains(ProductDetails.CompensationGroup.CompensationGroupType);
        }

        private bool IsUkProduct()
        {
            return UkCompensationProductGroups.Contains(ProductDetails.CompensationGroup.CompensationGroupType);
        }

        /// <summary>
        /// Returns rule: needs a destination postcode and a tracking number, but no weight.
        /// </summary>
        private bool IsValidReturnsProduct()
        {
            return !string.IsNullOrWhiteSpace(CountryId) &&
                   ProductionDate.HasValue &&
                   !string.IsNullOrWhiteSpace(DestinationPostcodeAndDps) &&
                   !string.IsNullOrWhiteSpace(Product) &&
                   !string.IsNullOrWhiteSpace(Format) &&
                   ProductDetails.CompensationGroup.CompensationGroupType != ProductCompensationGroupType.None &&
                   !string.IsNullOrWhiteSpace(TrackingNumber);
        }

        /// <summary>
        /// International rule: needs a weight and a tracking number, but no destination postcode.
        /// </summary>
        private bool IsValidInternationalStandardOrEconomyProduct()
        {
            return !string.IsNullOrWhiteSpace(CountryId) &&
                   ProductionDate.HasValue &&
                   !string.IsNullOrWhiteSpace(Product) &&
                   !string.IsNullOrWhiteSpace(Format) &&
                   ItemWeight.HasValue &&
                   ProductDetails.CompensationGroup.CompensationGroupType != ProductCompensationGroupType.None &&
                   !string.IsNullOrWhiteSpace(TrackingNumber);
        }

        /// <summary>
        /// UK rule: the returns fields plus a weight. A blank tracking number passes only when both
        /// the product code and the format are in the exempt lists, e.g. code "6" with format "15";
        /// code "6" with format "14" fails.
        /// </summary>
        private bool IsValidUkProduct()
        {
            return !string.IsNullOrWhiteSpace(CountryId) &&
                       ProductionDate.HasValue &&
                       !string.IsNullOrWhiteSpace(DestinationPostcodeAndDps) &&
                       !string.IsNullOrWhiteSpace(Product) &&
                       !string.IsNullOrWhiteSpace(Format) &&
                       ItemWeight.HasValue &&
                       ProductDetails.CompensationGroup.CompensationGroupType != ProductCompensationGroupType.None &&
                       (string.IsNullOrWhiteSpace(TrackingNumber)
                        ?
                        (ProductsThatDoNotRequireTrackingNumber.Contains(ProductDetails?.Code))
                        &&
                        (FormatsThatDoNotRequireTrackingNumber.Contains(Format))
                        :
                        true
                       )
                       ;
        }
    }
}
