using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.Adverts;
using Library.SelveTor.Shared.Promotions;
using Library.SelveTor.Shared.RmAppGateway;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class CardManagerTests : DeviceScope
    {
        /// <summary>
        /// Id and Position both take the position, and the name goes into Name and Text. The
        /// asserts read it back through Description.
        /// </summary>
        private static Advert Advert(int position, string name, JourneyType? journeyType = null) => new Advert
        {
            Id = position,
            Name = name,
            Text = name,
            Position = position,
            JourneyType = journeyType
        };

        private static AppAdverts LocalAdverts(params Advert[] adverts) => new AppAdverts { UseLocalImages = true, Adverts = adverts };

        /// <summary>
        /// The switch lives on the shared Instance. It is restored in finally so a failing check
        /// cannot leak it into other tests.
        /// </summary>
        private static void WithDeliveryPreferencesShown(bool shown, Action check)
        {
            var settings = RmAppGatewayGeneralSettingsManager.Instance;
            var previous = settings.ShowDeliveryPreferencesMenuOption;
            settings.ShowDeliveryPreferencesMenuOption = shown;
            try
            {
                check();
            }
            finally
            {
                settings.ShowDeliveryPreferencesMenuOption = previous;
            }
        }

        [Fact]
        public async Task AdvertsReplaceTheOldListKeepServerOrderWithoutGapsAndSkipCardsTheDeviceCannotRun()
        {
            var manager = new AdvertCardManager();
            // This list must be replaced whole by the next InitAsync, not merged.
            await manager.InitAsync(LocalAdverts(Advert(1, "stale")));

            // A phone without AR leaves the parcel sizer card out.
            Google.AR.Core.ArWorld.Available = false;
            try
            {
                await manager.InitAsync(LocalAdverts(Advert(5, "tracking"), Advert(1, "send"), Advert(2, "parcel_sizer_home")));
            }
            finally
            {
                // ArWorld.Available is static, so it is reset even if InitAsync throws.
                Google.AR.Core.ArWorld.Available = true;
            }

            WithDeliveryPreferencesShown(true, () =>
            {
                var adverts = manager.GetAdverts();
                Assert.Equal(new[] { "send", "tracking" }, adverts.Select(x => x.Description));
                // Server positions 1 and 5 become 1 and 2 once the parcel sizer is dropped. Order
                // follows position, with gaps closed.
                Assert.Equal(new[] { 1, 2 }, adverts.Select(x => x.Position));
            });

            // With AR available again, the parcel sizer at 2 sorts before tracking at 5.
            await manager.InitAsync(LocalAdverts(Advert(5, "tracking"), Advert(2, "parcel_sizer_home")));
            WithDeliveryPreferencesShown(true, () => Assert.Equal(new[] { "parcel_sizer_home", "tracking" }, manager.GetAdverts().Select(x => x.Description)));
        }

        [Fact]
        public async Task ExportAdvertsShowOnlyWithTheDeliveryPreferencesOption()
        {
            var manager = new AdvertCardManager();
            await manager.InitAsync(LocalAdverts(Advert(1, "export", JourneyType.Export), Advert(2, "send", JourneyType.Send)));

            WithDeliveryPreferencesShown(false, () =>
            {
                Assert.Equal(new[] { "send" }, manager.GetAdverts().Select(x => x.Description));
                // AdvertCount applies the same Export filter as GetAdverts.
                Assert.Equal(1, manager.AdvertCount);
            });
            WithDeliveryPreferencesShown(true, () =>
            {
                Assert.Equal(new[] { "export", "send" }, manager.GetAdverts().Select(x => x.Description));
                Assert.Equal(2, manager.AdvertCount);
            });
        }

        [Fact]
        public async Task PromotionsComeInPositionOrderAndBySet()
        {
            var manager = new PromotionCardManager();
            await manager.Init(new AppPromotions
            {
                Promotions = new List<Promotion>
                {
                    new Promotion { PromotionId = 1, PromotionSetId = 10, PositionIndex = 3 },
                    new Promotion { PromotionId = 2, PromotionSetId = 20, PositionIndex = 1 },
                    new Promotion { PromotionId = 3, PromotionSetId = 10, PositionIndex = 2 }
                }
            }, new HttpClient());

            // PositionIndex 1, 2, 3 gives promotions 2, 3, 1. The set lookup returns 1 then 3, not
            // their position order of 3 then 1.
            Assert.Equal(new[] { 2, 3, 1 }, manager.GetPromotions().Select(x => x.PromotionId));
            Assert.Equal(new[] { 1, 3 }, manager.GetPromotionsBySetID(10).Select(x => x.PromotionId));

            // A null AppPromotions clears both the list and promotionCount.
            await manager.Init(null, new HttpClient());
            Assert.Empty(manager.GetPromotions());
            Assert.Equal(0, manager.promotionCount);
        }
    }
}
