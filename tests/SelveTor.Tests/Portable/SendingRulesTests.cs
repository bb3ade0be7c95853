using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces.Privacy;
using Library.SelveTor.Portable.Models.Privacy;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.WorldPay;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// The rules that sending an item and proof of posting rest on: the progress kept between the steps, the
    /// prices and formats offered, the shipment sent, the payment page's answers and the postbox numbers.
    /// </summary>
    public class SendingRulesTests
    {
        [Theory]
        [InlineData(3.99, "HostedAny")]
        [InlineData(0, "NoPayment")]
        public void PendingPaymentIsOfTheSendersAddressAndPaysOnlyACost(double cost, string paymentMethod)
        {
            var address = new SendAnItemAddress { AddressLine1 = "3 Riverside Walk", City = "London", Postcode = "SE1 9PX" };

            SendAnItemProgressModel.SetPaymentPendingRequestModel(address, "Alice Morgan", "alice@example.com", cost, new List<string> { "SHP1" });
            var pending = SendAnItemProgressModel.PaymentPendingTransactionModel;

            Assert.Equal(paymentMethod, pending.Payor.PaymentMethod);
            Assert.Equal("Alice Morgan", pending.Payor.Address.FirstName);
            Assert.Equal("SE1 9PX", pending.Payor.Address.Postcode);
            Assert.Equal("alice@example.com", pending.Payor.EmailAddress);
            Assert.Equal(new[] { "SHP1" }, pending.ShipmentIdentifiers);

            SendAnItemProgressModel.PendingTransactionHasBeenPaid();
            Assert.Null(SendAnItemProgressModel.PaymentPendingTransactionModel);
        }

        [Fact]
        public void ExpiredProgressIsClearedAndToldToTheScreensThatStillListen()
        {
            var progress = new SendAnItemProgressModel { Weight = 500, ShippingServiceIdentifier = "TOLP48" };
            progress.RecipientAddressDetails.FirstName = "Ben";
            var told = 0;
            progress.OnDataExpired += (s, e) => told++;

            progress.ClearPrivateData();
            progress.ClearPrivateData();

            Assert.Equal(2, told);
            Assert.Equal(0, progress.Weight);
            Assert.Equal(string.Empty, progress.ShippingServiceIdentifier);
            Assert.Null(progress.RecipientAddressDetails.FirstName);
            Assert.Equal(300000, progress.ExpirationTimeMs());
        }

        /// <summary>Data that has already expired; each type argument is a model type of its own.</summary>
        private sealed class ExpiredModel<T> : IPrivacyModel
        {
            public int Cleared;
            public event EventHandler OnDataExpired;
            public void ClearPrivateData() => Cleared++;
            public int ExpirationTimeMs() => -1000;
        }

        [Fact]
        public void EveryExpiredSessionHasItsDataCleared()
        {
            var first = new ExpiredModel<int>();
            var second = new ExpiredModel<string>();
            try
            {
                _ = PrivacySessionManager.Instance.TrackData(first);
                _ = PrivacySessionManager.Instance.TrackData(second);
                SpinWait.SpinUntil(() => second.Cleared > 0, 5000);

                Assert.True(first.Cleared > 0);
                Assert.True(second.Cleared > 0);
            }
            finally
            {
                PrivacySessionManager.Instance.StopTracking(first);
                PrivacySessionManager.Instance.StopTracking(second);
            }
        }

        [Fact]
        public void EachFormatOfTheServicesIsOfferedOnceFromItsLowestPrice()
        {
            SIPackageformat Format(string id, string name, params double[] costs) => new SIPackageformat
            {
                PackageFormatIdentifier = id,
                PackageFormatDisplayName = name,
                MaxDimensions = new SIMaxdimensions { HeightInMm = 450, WidthInMm = 350, DepthInMm = 160 },
                Costs = costs.Select(x => new SICost { Cost = x }).ToList()
            };
            var services = new SendAnItemShippingServicesModel
            {
                ShippingServices =
                {
                    new SIShippingservice { PackageFormats = { Format("SmallParcel", "Small Parcel", 4.19, 3.39) } },
                    new SIShippingservice { PackageFormats = { Format("SmallParcel", "Small Parcel", 3.99), Format("MediumParcel", "Medium Parcel", 6.59) } }
                }
            };

            var catalog = SendAnItemHelper.GetArMeasureParcelCatalog(services);

            Assert.Equal(2, catalog.NumParcels);
            Assert.Equal("Small Parcel", catalog[0].Caption);
            Assert.Equal("£3.39", catalog[0].Price);
            Assert.Equal("£6.59", catalog[1].Price);
            Assert.Equal("Max dimensions: 45cm x 35cm x 16cm", SendAnItemHelper.GetPackageMaxDimensionMessage("small parcel"));
        }

        [Theory]
        [InlineData("Small Parcel", false, "SmallParcel")]
        [InlineData("Large Letter", true, "LargeLetter")]
        [InlineData("Extra Large Parcel", false, "ExtraLargeParcel")]
        public void ShipmentCarriesTheChosenServiceFormatPriceAndWhetherTheSendersAddressShows(string format, bool hideSender, string formatIdentifier)
        {
            var progress = new SendAnItemProgressModel
            {
                Weight = 500,
                PackageFormatDisplayName = format,
                ShippingServiceIdentifier = "TOLP48",
                TotalPrice = 3.99,
                CountryCode = "GBR",
                HideInfoOnPostageLabel = hideSender
            };
            progress.RecipientAddressDetails.FirstName = "Ben";
            progress.RecipientAddressDetails.LastName = "Okafor";
            progress.SenderAddressDetails.Postcode = "SE1 9PX";

            var shipment = SendAnItemHelper.CreateShipmentRequestModel(progress).Shipment;

            Assert.Equal("TOLP48", shipment.ShippingServiceIdentifier);
            Assert.Equal(3.99, shipment.Cost);
            Assert.Equal(500, Assert.Single(shipment.Packages).WeightInGrams);
            Assert.Equal(formatIdentifier, shipment.Packages[0].PackageFormatIdentifier);
            Assert.Equal("Ben Okafor", shipment.Recipient.Address.Name);
            Assert.Equal("GBR", shipment.Recipient.Address.CountryCode);
            Assert.Equal(!hideSender, shipment.Sender.DisplayAddressOnLabel);
            Assert.Equal(hideSender, shipment.Sender.Address.HideAddress);
        }

        [Theory]
        [InlineData("TOLP24SFA", "Small Parcel", true)]
        [InlineData("TOLP48", "Large Letter", true)]
        [InlineData("TOLP48", "Small Parcel", false)]
        [InlineData("OLP2", "Large Letter", false)]
        public void QrCodeIsHiddenForSignedForAgeServicesAndTrackedLargeLetters(string service, string format, bool hidden)
        {
            Assert.Equal(hidden, SendAnItemHelper.HideQRCode(new SendAnItemProgressModel { ShippingServiceIdentifier = service, PackageFormatDisplayName = format }));
        }

        [Fact]
        public void PaymentPageReturnsEveryOutcomeToTheOneAddressWhoseQueryTellsTheStatus()
        {
            var url = WorldPayHelper.GetWorldPayUrl("https://pay.example/hosted/1?orderKey=1");

            Assert.StartsWith("https://pay.example/hosted/1?orderKey=1&successURL=https://payment-return.example&pendingURL=", url);
            Assert.EndsWith("&errorURL=https://payment-return.example", url);
        }

        [Theory]
        [InlineData("https://payment-return.example/?paymentStatus=REFUSED&orderKey=1", "REFUSED")]
        [InlineData("https://payment-return.example/?orderKey=1&paymentStatus=AUTHORISED", "AUTHORISED")]
        [InlineData("https://payment-return.example/?orderKey=1", null)]
        [InlineData(" ", "")]
        public void PaymentStatusIsReadFromTheReturnAddress(string url, string status)
        {
            Assert.Equal(status, WorldPayHelper.GetWorldPayStatus(url));
        }

        [Theory]
        [InlineData(WorldPayStatusType.REFUSED, "Your payment has been refused.")]
        [InlineData(WorldPayStatusType.CUSTOM_CANCELLED, "Your payment has been cancelled.")]
        [InlineData(WorldPayStatusType.SENT_FOR_AUTHORISATION, "Payment status: Pending.")]
        [InlineData(WorldPayStatusType.NOT_SET, "Can't determine the status of your payment.")]
        public void PaymentResultMessageFollowsTheStatus(WorldPayStatusType status, string message)
        {
            Assert.StartsWith(message, WorldPayHelper.GetWordPayMessage(status));
        }

        [Theory]
        [InlineData("102030A", "0000102030")]
        [InlineData(" 1234a ", "0000001234")]
        [InlineData("12345678901", "12345678901")]
        [InlineData("ab", "000000000A")]
        [InlineData("  ", "  ")]
        [InlineData(null, null)]
        public void PostboxNumberLosesItsLetterAndIsPaddedToTenCharacters(string scanned, string number)
        {
            Assert.Equal(number, ProofOfPostingHelper.FormatPostboxNumber(scanned));
        }
    }
}
