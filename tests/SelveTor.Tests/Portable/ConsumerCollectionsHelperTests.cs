using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// Weight bands, held-time wording, safe-place codes, slot wording, prices, sorting and payment
    /// method for collections.
    /// </summary>
    public class ConsumerCollectionsHelperTests
    {
        /// <summary>
        /// With no band, all four sizes are offered. Heavier bands drop the smaller sizes, and from
        /// 2–5 kg upwards only Medium Parcel remains.
        /// </summary>
        [Theory]
        [InlineData(null, new[] { "Letter", "Large Letter", "Small Parcel", "Medium Parcel" })]
        [InlineData("501 gms - 750 gms", new[] { "Large Letter", "Small Parcel", "Medium Parcel" })]
        [InlineData("2 kgs - 5 kgs", new[] { "Medium Parcel" })]
        [InlineData("15 kgs - 20 kgs", new[] { "Medium Parcel" })]
        public void PackageSizesOfferedFollowTheWeightBand(string weightKey, string[] expectedSizes)
        {
            var sizes = ConsumerCollectionsHelper.GetConsumerWeightList(weightKey);

            Assert.Equal(expectedSizes, sizes.Select(s => s.PackageFormatIdentifier));
        }

        /// <summary>
        /// A label maps to its top weight in grams ("1 kg - 2 kgs" to 2000), and an unknown label
        /// maps to -1. Going back, only an exact top weight finds a label, so 1500 or -1 give an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData("1 kg - 2 kgs", 2000, "1 kg - 2 kgs")]
        [InlineData("2 kg", -1, "")]
        [InlineData(null, 1500, "")]
        [InlineData(null, -1, "")]
        public void WeightBandIsKnownOnlyByItsLabelOrItsTopWeight(string label, int grams, string labelOfGrams)
        {
            if (label != null)
            {
                Assert.Equal(grams, ConsumerCollectionsHelper.GetWeightValue(label));
            }
            Assert.Equal(labelOfGrams, ConsumerCollectionsHelper.GetWeightKey(grams));
        }

        /// <summary>
        /// Hours are not shown: 3725 s is 1 h 2 m 5 s and appears as "2m 5s". Zero seconds or zero
        /// minutes are left out.
        /// </summary>
        [Theory]
        [InlineData(3725, "2m 5s")]
        [InlineData(180, "3m")]
        [InlineData(45, "45s")]
        public void HeldTimeShowsItsMinutesAndSeconds(int seconds, string expected)
        {
            Assert.Equal(expected, ConsumerCollectionsHelper.GetReservedTimeString(TimeSpan.FromSeconds(seconds)));
        }

        /// <summary>
        /// Both the text and a listed numeric code are required. "12" and the word "shed" are
        /// refused, as is empty text.
        /// </summary>
        [Theory]
        [InlineData("Shed", "20006", true)]
        [InlineData("My porch", "20010", true)]
        [InlineData("Shed", "12", false)]
        [InlineData("", "20006", false)]
        [InlineData("Shed", "shed", false)]
        public void SafePlaceNeedsItsTextAndAKnownCode(string text, string code, bool expected)
        {
            Assert.Equal(expected, new SafePlaceDetails(text, code).HasCorrectValue());
        }

        /// <summary>
        /// A start of 00:00 is worded "by" the end time, and a blank start gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("00:00", "10:00", "by")]
        [InlineData("09:00", "12:00", "between")]
        [InlineData("", "12:00", "none")]
        public void SlotTimeIsWordedByItsWindow(string start, string end, string wording)
        {
            var slot = new DatewiseSlot { EstimatedWindow = new EstimatedWindow { StartTime = start, EndTime = end } };
            var expected = wording switch
            {
                "by" => $"{StringResource.by} 10:00",
                "between" => $"{StringResource.between} 09:00 - 12:00",
                _ => string.Empty
            };

            Assert.Equal(expected, ConsumerCollectionsHelper.GetFormattedTime(slot));
        }

        [Theory]
        [InlineData(null, null)]
        [InlineData("0", null)]
        [InlineData("2.5", "£2.50")]
        [InlineData("3", "£3")]
        public void PriceShowsFreeForNoneOrZero(string price, string expected)
        {
            // Parsed with the invariant culture so that "2.5" reads the same on any device.
            decimal? value = price == null ? null : decimal.Parse(price, System.Globalization.CultureInfo.InvariantCulture);

            // Null or zero shows as free. A fractional price gets two decimals (£2.50) and a whole
            // one has none (£3).
            Assert.Equal(expected ?? StringResource.free, ConsumerCollectionsHelper.GetDisplayPrice(value));
        }

        /// <summary>
        /// Open statuses come before collected, failed and cancelled, matched regardless of case.
        /// </summary>
        [Fact]
        public void MyCollectionsSortOpenBeforeFinishedIgnoringCase()
        {
            var collections = new[] { "Cancelled", "collected", "ORDERPLACED", "failed", "pending" }
                .Select(s => new ConsumerCollectionsMyCollection { CollectionStatus = s })
                .ToList();

            var sorted = ConsumerCollectionsHelper.SortMyCollectionsByStatus(collections);

            Assert.Equal(new[] { "ORDERPLACED", "pending", "collected", "failed", "Cancelled" }, sorted.Select(c => c.CollectionStatus));
        }

        [Theory]
        [InlineData("0.01", "HostedAny")]
        [InlineData("0", "NoPayment")]
        public void TransactionAsksForPaymentOnlyWhenThereIsAPrice(string price, string expectedMethod)
        {
            var address = new Address("1 High Street", "", "", "Leeds", "LS1 1AA", "1A");
            var sender = new SenderDetails { SenderName = "Sam", SenderEmail = "sam@example.com" };

            var model = ConsumerCollectionsHelper.CreateTransactionsRequestModel(address, sender,
                decimal.Parse(price, System.Globalization.CultureInfo.InvariantCulture), new List<string> { "C1" });

            Assert.Equal(expectedMethod, model.Payor.PaymentMethod);
            Assert.Equal("Leeds", model.Payor.Address.City);
            Assert.Equal("sam@example.com", model.Payor.EmailAddress);
        }
    }
}
