using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.AppUpdate;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.JourneyCounterfeitStampScanner.HybridViews;
using SelveTor.Droid.JourneyMyAccount;
using SelveTor.Droid.JourneyPayAFee;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.JourneySendAnItem;
using SelveTor.Droid.JourneyServicesNearYou;
using SelveTor.Tests.Library;
using Torvarel;
using Xunit;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// The actions run from a screen launched on the device; the screen keeps the intents it is
    /// asked to start instead of starting them, so the journey's own screen never runs.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class InternalJourneyLinkTests : IDisposable
    {
        /// <summary>
        /// The intent extra naming the footer tab, stored as the enum's name.
        /// </summary>
        private const string FooterKey = "key_footer_view_type";

        private readonly FreshDevice device = new FreshDevice();
        private readonly LinkScreen screen;

        public InternalJourneyLinkTests()
        {
            // Launch returns an Activity, so the cast is needed to reach Started.
            screen = (LinkScreen)ActivityStack.Launch(typeof(LinkScreen));
        }

        public void Dispose()
        {
            screen.Finish();
            UiLoop.RunPending();
            device.Dispose();
        }

        private sealed class FreshDevice : DeviceScope
        {
        }

        public class LinkScreen : Activity
        {
            public List<Intent> Started { get; } = new List<Intent>();

            /// <summary>
            /// Activity.StartActivity(Intent) forwards to this overload with null options, so both
            /// calls are captured here and nothing is started.
            /// </summary>
            public override void StartActivity(Intent intent, Bundle options)
            {
                Started.Add(intent);
            }
        }

        /// <summary>
        /// InternalJourneyLink is internal to the app's assembly.
        /// </summary>
        private Action CreateAction(JourneyType? journey, FooterViewType viewType = FooterViewType.TrackAnItem, string torvarelDesc = "")
        {
            // GetType throws if the class is renamed. The method name string must also follow any
            // rename, or Invoke fails on a null method.
            var method = typeof(SelveTor.Droid.App).Assembly
                .GetType("SelveTor.Droid.HelperGeneral.InternalJourneyLink", true)
                .GetMethod("CreateInternalJourneyAction", BindingFlags.Public | BindingFlags.Static);
            // The argument order must match the method's parameters: screen, footer type, journey,
            // description. A null result is a journey with no action.
            return (Action)method.Invoke(null, new object[] { screen, viewType, journey, torvarelDesc });
        }

        private static void SignIn()
        {
            LoginTokenHelper.SaveDetailsOnLogin(new KeyChainHelper(), new LoginResultModel
            {
                AccessToken = "access-1",
                RefreshToken = "refresh-1",
                TokenType = "Bearer",
                ExpiresIn = "3600",
                Guid = "user-guid-1"
            }, "someone@example.com");
        }

        private Intent OnlyStarted()
        {
            return Assert.Single(screen.Started);
        }

        private List<TorvarelEvent> TrackedEvents() =>
            ((TorvarelInstance)TorvarelAppInstance.GetTorvarel(screen.Application)).TrackedEvents;

        [Fact]
        public void NoJourneyOrOneWithoutAScreenGivesNoAction()
        {
            Assert.Null(CreateAction(null));
            // Collections is a journey that has no screen to open.
            Assert.Null(CreateAction(JourneyType.Collections));
        }

        [Theory]
        [InlineData(JourneyType.ConsumerCollections, typeof(ConsumerCollectionsActivity), FooterViewType.TrackAnItem)]
        [InlineData(JourneyType.FindLocation, typeof(ServicesNearYouActivity), FooterViewType.More)]
        [InlineData(JourneyType.TrackAnItem, null, FooterViewType.TrackAnItem)]
        [InlineData(JourneyType.ECommerceRedelivery, typeof(RedeliveryActivity), FooterViewType.TrackAnItem)]
        [InlineData(JourneyType.HybridSendAnItem, typeof(SendItemHybridActivity), FooterViewType.Home)]
        [InlineData(JourneyType.ARParcelSizer, typeof(ArMeasureActivity), FooterViewType.TrackAnItem)]
        [InlineData(JourneyType.HybridOtherServices, typeof(OtherServicesActivity), FooterViewType.More)]
        [InlineData(JourneyType.CounterfeitStampScanner, typeof(CounterfeitStampScannerActivity), FooterViewType.Home)]
        public void SignedInUserIsTakenToTheJourneysScreenWhenTheActionRuns(JourneyType journey, Type screenType, FooterViewType footer)
        {
            // The signed-in tracking screen is internal to the app.
            var expectedClass = screenType?.FullName ?? "SelveTor.Droid.JourneyTrackAnItem.TrackAnItemActivity";
            SignIn();

            // Every case passes TrackAnItem as the footer, yet the expected footer differs per
            // journey. The footer is set by the journey, not passed through.
            var action = CreateAction(journey, FooterViewType.TrackAnItem);
            // Creating the action starts nothing; only running it does.
            Assert.Empty(screen.Started);
            action();

            var started = OnlyStarted();
            Assert.Equal(expectedClass, started.Component.ClassName);
            Assert.Equal(footer.ToString(), started.GetStringExtra(FooterKey));
        }

        [Fact]
        public void AnonymousUserGetsTheScannerUnderFindLocationAndNoOtherServices()
        {
            CreateAction(JourneyType.CounterfeitStampScanner)();
            var scanner = OnlyStarted();
            Assert.Equal(typeof(CounterfeitStampScannerActivity).FullName, scanner.Component.ClassName);
            // Unlike a signed-in user, who gets the Home footer, a guest gets the scanner under
            // FindLocation.
            Assert.Equal(FooterViewType.FindLocation.ToString(), scanner.GetStringExtra(FooterKey));

            // Cleared so the check below sees only the second action.
            screen.Started.Clear();
            // For a guest the action exists but starts nothing.
            CreateAction(JourneyType.HybridOtherServices)();
            Assert.Empty(screen.Started);
        }

        [Fact]
        public void SignedInUserGetsNoStampsPage()
        {
            SignIn();

            // The action exists for a signed-in user but starts nothing.
            CreateAction(JourneyType.StampsPage)();

            Assert.Empty(screen.Started);
        }

        [Fact]
        public void HybridScreensGetTheirTitleAndOnlyTheShopsShowTheBasket()
        {
            CreateAction(JourneyType.HybridSendAnItem)();
            CreateAction(JourneyType.HybridPayAFee)();

            Assert.Equal(2, screen.Started.Count);
            var send = screen.Started[0];
            Assert.Equal(StringResource.send_an_item, send.GetStringExtra("tv_title"));
            Assert.True(send.GetBooleanExtra("set_basket_icon", false));
            var payAFee = screen.Started[1];
            Assert.Equal(typeof(PayAFeeHybridActivity).FullName, payAFee.Component.ClassName);
            Assert.Equal(StringResource.pay_a_fee, payAFee.GetStringExtra("tv_title"));
            Assert.False(payAFee.GetBooleanExtra("set_basket_icon", false));
        }

        [Fact]
        public void CompetitionOpensOnlyWithAConfiguredUrlElseShowsAnError()
        {
            // The config manager is shared by the process, so the earlier config is put back in
            // the finally block.
            var previous = RmHostedAppConfigManager.Instance.RmHostedAppConfig;
            try
            {
                // A blank URL counts as not configured.
                var config = new RmHostedAppConfig { Theme = new RmHostedAppConfigTheme { Competition = new RmHostedAppConfigCompetition { Url = " " } } };
                RmHostedAppConfigManager.Instance.Init(config);
                // The action is created once and reads the URL each time it runs, as the change
                // below shows.
                var action = CreateAction(JourneyType.Competition);
                var dialogsBefore = ActivityStack.Dialogs.Count;

                action();
                Assert.Empty(screen.Started);
                // The error shows as exactly one more dialog, with no screen started.
                Assert.Equal(dialogsBefore + 1, ActivityStack.Dialogs.Count);

                config.Theme.Competition.Url = "https://www.example.com/competition";
                action();
                Assert.Equal(typeof(CompetitionActivity).FullName, OnlyStarted().Component.ClassName);
            }
            finally
            {
                RmHostedAppConfigManager.Instance.Init(previous);
            }
        }

        [Fact]
        public void LinkTextIsRecordedFlattenedAndBlankTextRecordsNothing()
        {
            var events = TrackedEvents();
            // The event list outlives this test, so only events after this count are checked.
            var before = events.Count;

            CreateAction(JourneyType.ARParcelSizer, torvarelDesc: "Measure\r\nyour parcel")();

            Assert.Equal(typeof(ArMeasureActivity).FullName, OnlyStarted().Component.ClassName);
            var recorded = Assert.Single(events.Skip(before));
            // The "\r\n" is flattened to a single space in the event name.
            Assert.EndsWith("Click 'Measure your parcel'", (string)recorded.Data["eventName"]);

            CreateAction(JourneyType.ARParcelSizer, torvarelDesc: " ")();
            CreateAction(JourneyType.ManageAddress, torvarelDesc: "Addresses")();

            // Neither later action adds an event, even ManageAddress with non-blank text. Both
            // still open a screen, so three have started in all.
            Assert.Equal(before + 1, events.Count);
            Assert.Equal(3, screen.Started.Count);
        }
    }
}
