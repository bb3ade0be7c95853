using Library.SelveTor.Portable.Utils.Barcode;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// Unpacking of a 2D barcode string, and which items qualify for Epop.
    /// </summary>
    public class BarcodeTests
    {
        /// <summary>
        /// Fixed-width fields are joined end to end, so every piece must keep its width for the
        /// fields after it to line up. For example, "050324" reads as 5 March 2024.
        /// </summary>
        private const string ConsumerBarcode =
            "JGB " + "6" + "2" + "15" + "1" + "0" + "ABCDEFGHIJK" + "0000250" + "G" + "  250" + "050324" + "006" + "01"
            + "AB123456789GB" + "12  " + "SW1A1AA1A" + "GBR" + "EC1A1BB" + "N";

        /// <summary>
        /// The returns layout uses a 21-character field and blanks where the consumer layout has
        /// weight. It also adds a building name padded to 35 and two postcodes padded to 9. The
        /// padding is trimmed: "LS11AA   " reads back as "LS11AA".
        /// </summary>
        private static readonly string BusinessReturnsBarcode =
            "JGB " + "6" + "2" + "16" + "1" + "0" + "ABCDEFGHIJKLMNOPQRSTU" + "       " + "G" + "050324" + "      " + "TSN01" + "01"
            + "TS123456789GB" + "12  " + "Rose Cottage".PadRight(35) + "SW1A1AA1A" + "GBR" + "EC1A1BB  " + "LS11AA   " + "N";

        [Fact]
        public void ConsumerBarcodeIsUnpackedIntoItsFields()
        {
            var data = BarcodeHelper.GetDataFrom2DBarcode(ConsumerBarcode);

            Assert.NotNull(data);
            Assert.Equal("JGB", data.CountryId);
            Assert.Equal("Small Parcel", data.FormatDescription);
            Assert.Equal(250, data.ItemWeight);
            Assert.Equal(2.5, data.PricePaid);
            Assert.Equal(new DateTime(2024, 3, 5), data.ProductionDate);
            Assert.Equal("6", data.ProductDetails.Code);
            Assert.Equal("AB123456789GB", data.TrackingNumber);
            Assert.True(data.IsValidForEpop);
        }

        [Fact]
        public void BusinessReturnsBarcodeNeedsNoWeightOrShippingDate()
        {
            var data = BarcodeHelper.GetDataFrom2DBarcode(BusinessReturnsBarcode);

            Assert.NotNull(data);
            Assert.Null(data.ItemWeight);
            Assert.Null(data.ShippingDate);
            Assert.Equal("Rose Cottage", data.BuildingName);
            Assert.Equal("LS11AA", data.DespatchPostcode);
            Assert.Equal(ProductVisibilityGroupType.SelveTorTrackedReturns24, data.ProductDetails.VisibilityGroup.VisibilityGroupType);
            Assert.True(data.IsValidForEpop);
        }

        /// <summary>
        /// Builds the data directly rather than by parsing, so the Epop rules can be varied one
        /// field at a time.
        /// </summary>
        private static Barcode2DData Item(string product, string format, int? weight, string destination, string trackingNumber) => new Barcode2DData("test")
        {
            CountryId = "JGB",
            ProductionDate = new DateTime(2024, 3, 5),
            Format = format,
            ItemWeight = weight,
            DestinationPostcodeAndDps = destination,
            Product = product,
            TrackingNumber = trackingNumber
        };

        /// <summary>
        /// Without a tracking number, product 006 qualifies in format 15 but not in format 01.
        /// Product 061 qualifies only once a tracking number is present.
        /// </summary>
        [Theory]
        [InlineData("006", "15", "", true)]
        [InlineData("006", "01", "", false)]
        [InlineData("061", "15", "", false)]
        [InlineData("061", "01", "AB123456789GB", true)]
        public void UkItemWithoutTrackingNumberQualifiesOnlyForListedProductsAndFormats(string product, string format, string tracking, bool expected)
        {
            Assert.Equal(expected, Item(product, format, 100, "SW1A1AA1A", tracking).IsValidForEpop);
        }

        /// <summary>
        /// With an empty destination, product 013 qualifies only when a weight is given.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData(20, true)]
        public void InternationalItemNeedsWeightButNoDestination(int? weight, bool expected)
        {
            Assert.Equal(expected, Item("013", "06", weight, "", "RR123456789GB").IsValidForEpop);
        }

        /// <summary>
        /// Even with weight, destination and tracking number all present, products 999 and 010 are
        /// refused.
        /// </summary>
        [Fact]
        public void UnknownOrUncompensatedProductNeverQualifies()
        {
            Assert.False(Item("999", "15", 100, "SW1A1AA1A", "AB123456789GB").IsValidForEpop);
            Assert.False(Item("010", "15", 100, "SW1A1AA1A", "AB123456789GB").IsValidForEpop);
        }
    }
}
