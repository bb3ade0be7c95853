using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter;
using SelveTor.Server;
using SelveTor.Tests.Device;
using SelveTor.Tests.Library;
using Xunit;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// The rules that tracking rests on: which guest token each service's name fetches, and which options the result
    /// of a tracked item offers.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public sealed class TrackingRulesTests : DeviceScope
    {
        /// <summary>A screen whose token requests go to the manager that asked.</summary>
        private sealed class TokenScreen : BaseActivity, INetworkAndHttpClient<AnonLoginResultModel>
        {
            public TokenManager Manager { get; set; }

            void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
            {
            }

            void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
            {
            }

            void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => Manager.RefreshToken_Success(model);

            void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => Manager.RefreshToken_Failed();
        }

        private sealed class TokenManager : AnonConnectionManager
        {
            public TokenManager(BaseActivity activity)
                : base(activity, true)
            {
            }

            public Task Refresh(AnonTokenType type) => RefreshTokenAsync(type);
        }

        [Theory]
        [InlineData(AnonTokenType.ProgressToken, "tracking")]
        [InlineData(AnonTokenType.RefreshAndShareToken, "redelivery")]
        [InlineData(AnonTokenType.SendersLogoToken, "senderlogos")]
        [InlineData(AnonTokenType.PennyBlackEDMToken, "pennyblack")]
        [InlineData(AnonTokenType.AnonToken, "torvevio")]
        [InlineData(AnonTokenType.SendItemDetailsToToken, "stampvalidate")]
        public async Task EachNameAGuestAsksForIsTheTokenOfItsService(AnonTokenType type, string scope)
        {
            var previousServerUrl = Environment.GetEnvironmentVariable(BaseUrl.ServerUrlVariable);
            using var server = StandInServer.Start(DeviceProgram.Seed);
            try
            {
                Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, server.Url);
                var screen = new TokenScreen();
                screen.Manager = new TokenManager(screen);

                await screen.Manager.Refresh(type);

                // The token is kept under the name asked for, and is the server's token of that service.
                var token = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), type);
                Assert.NotNull(token);
                Assert.Equal(scope, server.State.AccessTokens[token.Value].Scope);
            }
            finally
            {
                Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, previousServerUrl);
            }
        }

        public class ResultScreen : Activity, IRecyclerViewButtonClick
        {
            public void ButtonClick(int viewTypeId, params string[] payload)
            {
            }
        }

        private static MailPieces Item(string lastEventCode, bool changeOffered) => new MailPieces
        {
            MailPieceId = "RT987654325GB",
            Summary = new Summary { LastEventCode = lastEventCode, StatusCategory = "On its way" },
            Links = new Links { DeliveryChangeOption = new TrackingApiReferences { Href = changeOffered ? "/delivery-change/v1/mailpieces/RT987654325GB/options/availability" : string.Empty } }
        };

        [Theory]
        [InlineData("EVNMI", false, false, "More info")]
        [InlineData("EVNMI", true, false, "More info|Change delivery options")]
        [InlineData("EVKSP", true, false, "More info|How was your delivery")]
        [InlineData("EVKSP", false, true, "Proof of delivery|More info|How was your delivery")]
        public void TheResultOffersChangesWhileInFlightAndProofAndFeedbackOnceDelivered(string lastEventCode, bool changeOffered, bool signature, string options)
        {
            var screen = (ResultScreen)ActivityStack.Launch(typeof(ResultScreen));
            try
            {
                var list = new RecyclerView(screen);
                list.SetLayoutManager(new LinearLayoutManager(screen));
                var adapter = new TrackAnItemResultAdapter(screen, screen, true, null, null);
                list.SetAdapter(adapter);
                screen.SetContentView(list);

                adapter.UpdateMailPiecesModel(Item(lastEventCode, changeOffered));
                if (signature)
                {
                    adapter.DisplayDeliveryProofButton();
                }
                UiLoop.RunPending();

                var optionsList = Views(list).OfType<RecyclerView>().Single(x => x.Id == SelveTor.Droid.Resource.Id.rv_options_list);
                var titles = Views(optionsList).OfType<TextView>().Where(x => x.Id == SelveTor.Droid.Resource.Id.title_label).Select(x => x.Text);
                Assert.Equal(options, string.Join("|", titles));
            }
            finally
            {
                screen.Finish();
                UiLoop.RunPending();
            }
        }

        [Fact]
        public void AnEmissionInKilogramsReadsTheSameEachTimeItsLinkIsBuilt()
        {
            var emission = new GreenCredentialsModel { TotalCO2e = 1500, DataAccuracy = "average" };

            Assert.Equal("Avg. 1.50kg CO₂e", GreenCredentialsHelper.GetGreenLinkText(emission));
            Assert.Equal("Avg. 1.50kg CO₂e", GreenCredentialsHelper.GetGreenLinkText(emission));
        }

        private static IEnumerable<View> Views(View view)
        {
            yield return view;
            if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Views(group.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }
    }
}
