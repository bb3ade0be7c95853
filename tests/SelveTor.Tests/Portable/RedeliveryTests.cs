using System.Collections.Concurrent;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SiteScraper.Models;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Server;
using SelveTor.Tests.Device;
using SelveTor.Tests.Library;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// The redelivery scraper (HttpClientRequestRedelivery with the app's scraper rules) on the server's form, through
    /// the scraper's client: the dates on the card, the form sent again after Drupal's validation error, the site's
    /// errors, and the neighbour check of step 2.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class RedeliveryTests : IDisposable
    {
        /// <summary>
        /// Form.Next waits this long for each report before the test fails, so a scraper that never
        /// calls back fails instead of hanging.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server and its own
        /// redelivery state.
        /// </summary>
        private readonly StandInServer server = StandInServer.Start(DeviceProgram.Seed);
        /// <summary>
        /// The environment variable is process-wide, so its earlier value is kept for Dispose to
        /// put back.
        /// </summary>
        private readonly string previousServerUrl = Environment.GetEnvironmentVariable(BaseUrl.ServerUrlVariable);
        private readonly Form form = new Form();
        private readonly HttpClientRequestRedelivery request;

        public RedeliveryTests()
        {
            // This points the app's base address at this server. The collection attribute keeps
            // other tests that set the variable from running at the same time.
            Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, server.Url);
            request = new HttpClientRequestRedelivery(form, null);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, previousServerUrl);
            server.Dispose();
        }

        [Fact]
        public void DatesOnCardLeaveOutThePromptAndAFormTheSiteNoLongerHoldsIsSentOnceMore()
        {
            var dates = FirstLoad();

            Assert.DoesNotContain("Select date", dates);
            // The invariant culture keeps the English day and month names the site shows, whatever
            // the machine's culture.
            Assert.Equal(DateTime.Today.ToString("ddd dd MMM yyyy", System.Globalization.CultureInfo.InvariantCulture), dates[0]);
            // The last entry is the catch-all for older cards.
            Assert.EndsWith(" or earlier", dates[^1]);

            // The site has lost the form: its answer is Drupal's validation error with a new form, which the scraper
            // sends the card's details to once more.
            lock (server.State.Gate)
            {
                // The server answers on its own threads, so its state is changed only under its
                // gate.
                server.State.RedeliveryForms.Clear();
            }
            request.RedeliveryStep1(Card(dates[1], "SW1A 1AA"), form);

            var redeliveryDates = (string[])form.Next("dates");
            Assert.Equal(6, redeliveryDates.Length);
            Assert.Equal(new[] { "Victoria Street Post Office", "Whitehall Post Office", "Charing Cross Post Office" },
                ((List<PostOffice>)form.Next("offices")).Select(x => x.Name));
        }

        [Theory]
        [InlineData("SW1A 2BB", "", false, "We can't find a card left at the postcode SW1A2BB.")]
        [InlineData("sw1a 1aa", "AB987654321GB", false, "We can't find the item reference AB987654321GB on a card left at SW1A1AA.")]
        [InlineData("SW1A 1AA", "", true, "Items are held for 18 days, so an item left earlier can no longer be redelivered.")]
        public void DetailsTheSiteRefusesGiveItsErrorText(string postcode, string itemNumber, bool earlier, string error)
        {
            var dates = FirstLoad();
            // The last entry is the " or earlier" one, which the site refuses with its 18-day
            // message.
            var card = Card(earlier ? dates[^1] : dates[0], postcode);
            card.ItemNumber = itemNumber;

            request.RedeliveryStep1(card, form);

            // Only the start is compared, so the site may add text after the message.
            Assert.StartsWith(error, (string)form.Next("error"));
        }

        [Fact]
        public void ANeighbourAwayFromTheCardIsRefusedAndTheCardsAddressIsBooked()
        {
            var dates = FirstLoad();
            var card = Card(dates[0], "SW1A 1AA");
            request.RedeliveryStep1(card, form);
            var redeliveryDates = (string[])form.Next("dates");
            // Step 1's remaining reports are taken here so that step 2's reports come next. Next
            // fails on any report of another kind except "finished".
            form.Next("offices");
            form.Next("finished");

            card.AsapDate = redeliveryDates[0];
            card.RedeliveryWhereType = RedeliveryWhereType.Neighbour;
            card.NeighbourRedeliveryAddressBuildingNumber = "3";
            card.NeighbourRedeliveryAddressStreet = "High Street";
            card.NeighbourRedeliveryAddressTown = "Leeds";
            // This postcode is away from the card's SW1A 1AA, so the site refuses the neighbour.
            card.NeighbourRedeliveryAddressPostcode = "LS1 1AA";
            request.RedeliveryStep2(card);
            Assert.Equal(TorvarelViewType.Redelivery.ErrorCantDeliverToPostcode.Message, ((NetworkError)form.Next("failed")).Message);
            // A refused step still ends with its own "finished" report.
            form.Next("finished");

            card.RedeliveryWhereType = RedeliveryWhereType.OriginalAddress;
            request.RedeliveryStep2(card);
            form.Next("finished");
            card.EmailAddress = "alice@example.com";
            request.RedeliveryStep3(card, form);

            Assert.Equal("(RD10000001)", form.Next("reference"));
            var booking = Assert.Single(server.State.RedeliveryBookings);
            Assert.Equal("400123456", booking.CardReference);
            // The card's own address is booked, with the postcode's space removed: "SW1A 1AA"
            // becomes "SW1A1AA".
            Assert.Equal("10, Downing Street, London, SW1A1AA", booking.Address);
        }

        private string[] FirstLoad()
        {
            // The scraper reads the app's own rules, and closes them.
            request.RedeliveryFirstLoad(File.OpenRead(Path.Combine(DeviceProgram.Root, "SelveTor.Droid", "Assets", "json", "json_scraper.json")), form);
            // The dates on the card are the first report the load gives, apart from "finished".
            return (string[])form.Next("datesOnCard");
        }

        /// <summary>
        /// The postcode is a parameter so that tests can give one the site has no card for, or one
        /// in lower case.
        /// </summary>
        private static RedeliveryModel Card(string dateOnCard, string postcode)
        {
            return new RedeliveryModel
            {
                DateOnCardKeyValue = dateOnCard,
                Name = "Alice Morgan",
                AddressBuildingNumber = "10",
                AddressStreet = "Downing Street",
                AddressTown = "London",
                AddressPostcode = postcode,
                ItemTypeNameList = new List<string> { "Packet" },
                NumberOfItems = "1"
            };
        }

        /// <summary>The screens' side of the form: what the scraper reports, in the order it reports it.</summary>
        private sealed class Form : INetworkAndHttpClient<RedeliveryModel>, IRedeliveryStepOne, IRedeliveryStepTwo, IRedeliveryStepThree
        {
            /// <summary>
            /// The scraper's callbacks add here and Next takes from here. BlockingCollection lets
            /// the two sides run on different threads.
            /// </summary>
            public BlockingCollection<(string Kind, object Value)> Events { get; } = new BlockingCollection<(string, object)>();

            /// <summary>The next report of the kind given; reports that a request has finished are passed over on the way.</summary>
            public object Next(string kind)
            {
                while (true)
                {
                    Assert.True(Events.TryTake(out var report, Wait), "no report of " + kind);
                    if (report.Kind == kind)
                    {
                        return report.Value;
                    }
                    // Any other kind ahead of the one asked for fails the test, so reports must be
                    // asked for in the order they are sent.
                    Assert.True(report.Kind == "finished", "reported " + report.Kind + " " + report.Value + " instead of " + kind);
                }
            }

            /// <summary>
            /// The scraper's own client, not the API client the stamp tests use.
            /// </summary>
            public HttpClient GetHttpClient() => HttpClientHelper.ScrapperInstance;

            public Task<bool> DoesDeviceHaveActiveNetwork() => Task.FromResult(true);

            /// <summary>
            /// Start is not recorded, so only "finished" marks where a request ends.
            /// </summary>
            public void StartedNetwork()
            {
            }

            public void FinishedNetwork() => Events.Add(("finished", null));

            public void Success(RedeliveryModel model) => Events.Add(("success", model));

            public void FailedNetwork(NetworkError model) => Events.Add(("failed", model));

            public void LoggedIn(LoginResultModel model)
            {
            }

            public void TokenRefreshed(RefreshTokenResultModel model)
            {
            }

            /// <summary>
            /// Unauthorised answers are recorded so that Next fails on them and shows their text.
            /// </summary>
            public void UnauthorisedRequest(string responseString = null) => Events.Add(("unauthorised", responseString));

            public void TokenExpired()
            {
            }

            public void DatesOnCard(string[] datesOnCard) => Events.Add(("datesOnCard", datesOnCard));

            public void RedeliveryDatesToSelect(string[] datesToSelect) => Events.Add(("dates", datesToSelect));

            public void LocalPostOfficeListToSelect(List<PostOffice> postOfficeList) => Events.Add(("offices", postOfficeList));

            public void DisplayReturnedErrorMessage(string errMessage) => Events.Add(("error", errMessage));

            public void SuccessReturnedReference(string referenceNumber) => Events.Add(("reference", referenceNumber));
        }
    }
}
