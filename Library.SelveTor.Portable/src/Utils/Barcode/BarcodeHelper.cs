/*
 * Reads barcode text: a 1D pattern check, a stamp pattern check, and 2D parsing into
 * Barcode2DData. GetDataFrom2DBarcode tries two fixed-width regex layouts, business or returns
 * first and then consumer. It hands the first match to the matching unpack method, which copies
 * each named group, trimmed, into a new object and converts weight, price and dates.
 * GetItemFormatDescriptionById is also called back by Barcode2DData whenever Format is set.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.Utils.Barcode
{
    public static class BarcodeHelper
    {
        private static readonly Barcode2DData template = new Barcode2DData(string.Empty);

        /// <summary>
        /// Two letters, nine digits, two letters; only the end is anchored, so text before those 13
        /// characters still matches.
        /// </summary>
        private const string Barcode1DPattern = @"([a-zA-Z]{2})(\d{9})([a-zA-Z]{2})$";

        /// <summary>
        /// Builds a new Regex on every call; a null barcode makes IsMatch throw
        /// ArgumentNullException.
        /// </summary>
        public static bool IsValid1DBarcode(string barcode)
        {
            var regex = new Regex(Barcode1DPattern);
            return regex.IsMatch(barcode);
        }

        /// <summary>
        /// IgnorePatternWhitespace lets the layouts below span several lines and ignores their
        /// literal spaces, which is why the separator after CountryId is written as \s. IgnoreCase
        /// lets [a-z] accept upper case too.
        /// </summary>
        private static readonly RegexOptions RegexOptions = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// Consumer layout: the groups plus the separator cover a fixed 82 characters, and the
        /// trailing .* accepts anything after them.
        /// </summary>
        private static readonly string ConsumerOlpBarcodePattern = @"^
            (?<CountryId>[a-z]{3})
            \s
            (?<InformationTypeId>[a-z0-9]{1})
            (?<VersionId>[a-z0-9]{1})
            (?<Format>[a-z0-9]{2})
            (?<Class>[a-z0-9]{1})
            (?<MailType>[a-z0-9]{1})
            (?<UniqueIdentifier>[a-z0-9]{11})
            (?<ItemWeight>[0-9\s]{7})
            (?<WeightType>[a-z0-9]{1})
            (?<PricePaid>[0-9\s]{5})
            (?<ProductionDate>[0-9]{6})
            (?<Product>[a-z0-9]{3})
            (?<MailPieceType>[a-z0-9\s]{2})
            (?<TrackingNumber>[a-z0-9\s]{13})
            (?<BuildingNumber>[a-z0-9\s]{4})
            (?<DestinationPostcodeAndDps>[a-z0-9\s]{9})
            (?<DestinationCountry>[a-z\s]{3})
            (?<SenderPostcode>[a-z0-9\s]{7})
            (?<RequiredAtDelivery>[a-z\s]{1})
.*$";

        /// <summary>
        /// Business or returns layout: 141 fixed characters before the trailing .*. Compared with
        /// the consumer layout it has no price and a 21-character identifier and five-character
        /// product. It adds a shipping date, a 35-character building name of any characters, and a
        /// despatch postcode.
        /// </summary>
        private static readonly string BusinessOrReturnsBarcodePattern = @"^
            (?<CountryId>[a-z]{3})
            \s
            (?<InformationTypeId>[a-z0-9]{1})
            (?<VersionId>[a-z0-9]{1})
            (?<Format>[a-z0-9]{2})
            (?<Class>[a-z0-9]{1})
            (?<MailType>[a-z-0-9]{1})
            (?<UniqueIdentifier>[a-z0-9]{21})
            (?<ItemWeight>[0-9\s]{7})
            (?<WeightType>[a-z0-9]{1})
            (?<ProductionDate>[0-9]{6})
            (?<ShippingDate>[0-9\s]{6})
            (?<Product>[a-z0-9]{5})
            (?<MailPieceType>[a-z0-9\s]{2})
            (?<TrackingNumber>[a-z0-9\s]{13})
            (?<BuildingNumber>[a-z0-9\s]{4})
            (?<BuildingName>.{35})
            (?<DestinationPostcodeAndDps>[a-z0-9\s]{9})
            (?<DestinationCountry>[a-z\s]{3})
            (?<SenderPostcode>[a-z0-9\s]{9})
            (?<DespatchPostcode>[a-z0-9\s]{9})
            (?<RequiredAtDelivery>[a-z\s]{1})
.*$";

        /// <summary>
        /// Matches the exact string, so "1" does not match "01". Null or any unknown id falls to
        /// the default empty string. The parsers always pass two non-space characters, so "0"
        /// arrives only through a direct Format assignment.
        /// </summary>
        public static string GetItemFormatDescriptionById(string formatId)
        {
            switch (formatId)
            {
                case "01": return "Inland Letter";
                case "02": return "Inland Large Letter";
                case "03": return "Inland A3";
                case "04": return "Inland Packet";
                case "05": return "Inland Auto Large Letter";
                case "06": return "International Letter";
                case "07": return "International Flat";
                case "08": return "International Packet";
                case "09": return "Inland Format Not Applicable";
                case "10": return "International Format Not Applicable";
                case "11": return "Inland Medium Parcel";
                case "12": return "Inland Small Parcel";
                case "13": return "International Printed Papers";
                case "14": return "Large Letter";
                case "15": return "Small Parcel";
                case "16": return "Medium Parcel";
                case "17": return "Letter";
                case "18": return "Format Not Provided";

                case "0": return "Null or Test";

                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns null when neither layout matches; a null barcode makes Match throw.
        /// </summary>
        public static Barcode2DData GetDataFrom2DBarcode(string barcode)
        {
            var consumerOlpBarcodeRegex = new Regex(ConsumerOlpBarcodePattern, RegexOptions);
            var businessOrReturnsBarcodeRegex = new Regex(BusinessOrReturnsBarcodePattern, RegexOptions);

            Match match;

            // Tried first because a barcode long enough for this layout may also fit the shorter
            // consumer layout, which would read its fields at other offsets.
            if ((match = businessOrReturnsBarcodeRegex.Match(barcode)).Success)
            {
                return UnpackBusinessOrReturnsBarcode(barcode, match);
            }

            if ((match = consumerOlpBarcodeRegex.Match(barcode)).Success)
            {
                return UnpackConsumerOlpBarcode(barcode, match);
            }

            return null;
        }

        /// <summary>
        /// The stored Barcode is upper-cased, but the fields keep the input's case because the
        /// match was made on the original text.
        /// </summary>
        private static Barcode2DData UnpackConsumerOlpBarcode(string barcode, Match match)
        {
            barcode = barcode.ToUpper();
            var barcodeData = new Barcode2DData(barcode);
            barcodeData.CountryId = match?.Groups["CountryId"]?.Value.Trim();
            barcodeData.InformationTypeId = match?.Groups["InformationTypeId"]?.Value.Trim();
            barcodeData.VersionId = match?.Groups["VersionId"]?.Value.Trim();
            // Also fills FormatDescription through the Format setter.
            barcodeData.Format = match?.Groups["Format"]?.Value.Trim();
            barcodeData.Class = match?.Groups["Class"]?.Value.Trim();
            barcodeData.MailType = match?.Groups["MailType"]?.Value.Trim();
            barcodeData.UniqueIdentifier = match?.Groups["UniqueIdentifier"]?.Value.Trim();

            // The weight field is seven digits or spaces, e.g. "   1250" trims to "1250" and gives
            // 1250. All spaces trim to "" and give null, as does a gap between digits.
            if (int.TryParse(match?.Groups["ItemWeight"]?.Value.Trim(), out int weight))
            {
                barcodeData.ItemWeight = weight;
            }
            else
            {
                barcodeData.ItemWeight = null;
            }

            barcodeData.WeightType = match?.Groups["WeightType"]?.Value.Trim();

            if (int.TryParse(match?.Groups["PricePaid"]?.Value.Trim(), out int pricePaid))
            {
                // The price is in hundredths, e.g. "00250" parses to 250 and becomes 2.5; a blank
                // field gives null.
                barcodeData.PricePaid = (double)(pricePaid / 100.00);
            }
            else
            {
                barcodeData.PricePaid = null;
            }

            // Exact ddMMyy parse with the invariant culture, e.g. "150324" gives 15 March 2024; an
            // impossible date such as "310224" gives null.
            if (DateTime.TryParseExact(match?.Groups["ProductionDate"]?.Value.Trim(),
                BarcodeDateTimeFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime poductionDate))
            {
                barcodeData.ProductionDate = poductionDate;
            }
            else
            {
                barcodeData.ProductionDate = null;
            }

            // Triggers the ProductDetails lookup on the first three characters.
            barcodeData.Product = match?.Groups["Product"]?.Value.Trim();
            barcodeData.MailPieceType = match?.Groups["MailPieceType"]?.Value.Trim();
            barcodeData.TrackingNumber = match?.Groups["TrackingNumber"]?.Value.Trim();
            barcodeData.BuildingNumber = match?.Groups["BuildingNumber"]?.Value.Trim();
            barcodeData.DestinationPostcodeAndDps = match?.Groups["DestinationPostcodeAndDps"]?.Value.Trim();
            barcodeData.DestinationCountry = match?.Groups["DestinationCountry"]?.Value.Trim();
            barcodeData.SenderPostcode = match?.Groups["SenderPostcode"]?.Value.Trim();
            barcodeData.RequiredAtDelivery = match?.Groups["RequiredAtDelivery"]?.Value.Trim();

            return barcodeData;
        }

        /// <summary>
        /// Same steps as the consumer unpacking, without the price, plus shipping date, building
        /// name and despatch postcode.
        /// </summary>
        private static Barcode2DData UnpackBusinessOrReturnsBarcode(string barcode, Match match)
        {
            barcode = barcode.ToUpper();
            var barcodeData = new Barcode2DData(barcode);
            barcodeData.CountryId = match?.Groups["CountryId"]?.Value.Trim();
            barcodeData.InformationTypeId = match?.Groups["InformationTypeId"]?.Value.Trim();
            barcodeData.VersionId = match?.Groups["VersionId"]?.Value.Trim();
            barcodeData.Format = match?.Groups["Format"]?.Value.Trim();
            barcodeData.Class = match?.Groups["Class"]?.Value.Trim();
            barcodeData.MailType = match?.Groups["MailType"]?.Value.Trim();
            barcodeData.UniqueIdentifier = match?.Groups["UniqueIdentifier"]?.Value.Trim();

            if (int.TryParse(match?.Groups["ItemWeight"]?.Value.Trim(), out int weight))
            {
                barcodeData.ItemWeight = weight;
            }
            else
            {
                barcodeData.ItemWeight = null;
            }

            barcodeData.WeightType = match?.Groups["WeightType"]?.Value.Trim();

            if (DateTime.TryParseExact(match?.Groups["ProductionDate"]?.Value.Trim(),
                BarcodeDateTimeFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime poductionDate))
            {
                barcodeData.ProductionDate = poductionDate;
            }
            else
            {
                barcodeData.ProductionDate = null;
            }

            // The shipping date may be all spaces, which trims to "" and gives null.
            if (DateTime.TryParseExact(match?.Groups["ShippingDate"]?.Value.Trim(),
                BarcodeDateTimeFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime shippingDate))
            {
                barcodeData.ShippingDate = shippingDate;
            }
            else
            {
                barcodeData.ShippingDate = null;
            }

            // The product field here has five characters, but the lookup uses only the first
            // three, e.g. "00712" looks up "7".
            barcodeData.Product = match?.Groups["Product"]?.Value.Trim();
            barcodeData.MailPieceType = match?.Groups["MailPieceType"]?.Value.Trim();
            barcodeData.TrackingNumber = match?.Groups["TrackingNumber"]?.Value.Trim();
            barcodeData.BuildingNumber = match?.Groups["BuildingNumber"]?.Value.Trim();
            barcodeData.BuildingName = match?.Groups["BuildingName"]?.Value.Trim();
            barcodeData.DestinationPostcodeAndDps = match?.Groups["DestinationPostcodeAndDps"]?.Value.Trim();
            barcodeData.DestinationCountry = match?.Groups["DestinationCountry"]?.Value.Trim();
            barcodeData.SenderPostcode = match?.Groups["SenderPostcode"]?.Value.Trim();
            barcodeData.DespatchPostcode = match?.Groups["DespatchPostcode"]?.Value.Trim();
            barcodeData.RequiredAtDelivery = match?.Groups["RequiredAtDelivery"]?.Value.Trim();

            return barcodeData;
        }

        /// <summary>
        /// "JGB S" followed by up to 65 further characters, 70 at most in all; case-sensitive
        /// because no options are passed.
        /// </summary>
        private const string PhysicalStampRegexPattern = @"^JGB S.{0,65}$";
        /// <summary>
        /// Matches one exact sixteen-character value only.
        /// </summary>
        private const string DigitalStampRegexPattern = @"^0100000000000000$";
        /// <summary>
        /// Two-digit day, month and year, shared by every date parse above.
        /// </summary>
        private const string BarcodeDateTimeFormat = "ddMMyy";

        /// <summary>
        /// True when the text fits either stamp pattern; a null barcode makes Regex.IsMatch throw.
        /// </summary>
        public static bool IsStampFormatValid(string barcode)
        {
            return (Regex.IsMatch(barcode, PhysicalStampRegexPattern) ||
                    Regex.IsMatch(barcode, DigitalStampRegexPattern)
            );
        }
    }
}
