using System.Collections.Concurrent;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils.PennyBlack;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Server;
using SelveTor.Tests.Device;
using SelveTor.Tests.Library;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// A barcoded stamp's barcode read by PBBarcodeHelper, and a stamp validated by HttpClientRequestStampValidate on
    /// the server with README's seed.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class StampsTests : IDisposable
    {
        /// <summary>
        /// The seeded server answers GenuineStamp only for Issued; Used and NotIssued both come
        /// back as CounterfeitStamp.
        /// </summary>
        private const string Issued = "JGB S110000000017170570100001202614BD000000000000000000";
        private const string Used = "JGB S110000000017170570300003202614BD000000000000000000";
        private const string NotIssued = "JGB S110000000017170579900099202614BD000000000000000000";

        private readonly StandInServer server = StandInServer.Start(DeviceProgram.Seed);
        private readonly string previousServerUrl = Environment.GetEnvironmentVariable(BaseUrl.ServerUrlVariable);

        public StampsTests()
        {
            // This is process-wide; sharing the collection keeps it from clashing with the
            // redelivery tests.
            Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, server.Url);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, previousServerUrl);
            server.Dispose();
        }

        [Theory]
        [InlineData(Issued, "BD", "0000001", "71705701", "202614")]
        [InlineData("JGB S1100000000171705701000012026147T000000000000000000000000000000000", "7T", "0000001", "71705701", "202614")]
        [InlineData("0100000000000000", null, null, null, null)]
        [InlineData("X0100000000000000", null, null, null, null)]
        public void AStampsBarcodeGivesItsCampaignAndItem(string barcode, string campaign, string supplyChain, string item, string week)
        {
            var stamp = PBBarcodeHelper.GetDataFromBarcode(barcode);

            Assert.NotNull(stamp);
            // Some barcodes still give a stamp whose fields are not checked.
            if (campaign != null)
            {
                Assert.Equal((campaign, supplyChain, item, week), (stamp.Campaign, stamp.SupplyChainID, stamp.ItemId, stamp.WeekOfProduction));
            }
        }

        [Theory]
        [InlineData("TT123456785GB")]
        [InlineData("JGB S110000000017170570100001ABCDEFBD000000000000000000")]
        [InlineData("0100000000000001")]
        [InlineData("XX0100000000000000")]
        public void OtherBarcodesAreNoStamps(string barcode)
        {
            // A barcode that is no stamp gives null, not an empty stamp.
            Assert.Null(PBBarcodeHelper.GetDataFromBarcode(barcode));
        }

        [Theory]
        [InlineData(Issued, "GenuineStamp")]
        [InlineData(Used, "CounterfeitStamp")]
        [InlineData(NotIssued, "CounterfeitStamp")]
        [InlineData("hello", "E1733")]
        public void AStampIsGenuineOnlyWhenIssuedAndNotUsed(string barcode, string expected)
        {
            var screen = new Screen();
            var helperModel = new HttpHelperModel("client", "origin", "token", DateTime.Now, null, "Bearer", null, false, false, DateTime.Now);

            new HttpClientRequestStampValidate(screen, helperModel).StartRequestStampValidate(barcode);

            // Success or failure adds exactly one report; the test waits up to 30 seconds for it.
            Assert.True(screen.Reports.TryTake(out var report, TimeSpan.FromSeconds(30)), "no report");
            // A success gives its result; otherwise the report is taken as a network error and its
            // code is compared.
            Assert.Equal(expected, report is StampValidateResponseApiModel answer ? answer.Result.ToString() : ((NetworkError)report).ErrorCode);
        }

        /// <summary>The checker's side: what the request reports.</summary>
        private sealed class Screen : INetworkAndHttpClient<StampValidateResponseApiModel>
        {
            public BlockingCollection<object> Reports { get; } = new BlockingCollection<object>();

            /// <summary>
            /// The API client, not the scraper's.
            /// </summary>
            public HttpClient GetHttpClient() => HttpClientHelper.Instance;

            public Task<bool> DoesDeviceHaveActiveNetwork() => Task.FromResult(true);

            public void StartedNetwork()
            {
            }

            public void FinishedNetwork()
            {
            }

            public void Success(StampValidateResponseApiModel model) => Reports.Add(model);

            public void FailedNetwork(NetworkError model) => Reports.Add(model);

            public void LoggedIn(LoginResultModel model)
            {
            }

            public void TokenRefreshed(RefreshTokenResultModel model)
            {
            }

            /// <summary>
            /// An unauthorised answer also ends the wait, but it fails the comparison above because
            /// it is neither a result nor a network error.
            /// </summary>
            public void UnauthorisedRequest(string responseString = null) => Reports.Add(responseString);

            public void TokenExpired()
            {
            }
        }
    }
}
