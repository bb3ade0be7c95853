using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Shared.ConsummerCollectionAbandonSurvey;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Notification;
using Xunit;

namespace SelveTor.Tests.Library
{
    /// <summary>
    /// Page-name mapping for the abandon survey, and when a tracked item is turned into a
    /// notification.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class SurveyAndNotificationsTests : DeviceScope
    {
        /// <summary>
        /// Only the page name and the send-item flag matter here. The network members return null
        /// because mapping never calls them.
        /// </summary>
        private sealed class Survey : SurveyManagerBase
        {
            public bool FromSendItem { get; set; }

            public override string GetAppVersion() => "1.0.0";
            public override string GetScreenSize() => "1080x1920";
            public override HttpClient GetHttpClient() => null;
            public override HttpHelperModel GetHttpHelperModel() => null;
            public override string GetPlatform() => "Android";
            public override string GetLastPageName() => null;
            public override bool IsFromSendItem() => FromSendItem;
        }

        private sealed class Notifications : NotificationsManagerBase
        {
            public override HttpClient GetHttpClient() => null;
            public override HttpHelperModel GetHelperModel() => null;
            public override KeyChainHelper GetKeyChainHelper() => new KeyChainHelper();
        }

        [Fact]
        public void AbandonedPageIsReportedUnderOneNameForBothPlatformsAndPrefixedFromSendItem()
        {
            var survey = new Survey();

            // The same page is reported under one name, whichever platform's page name is passed
            // in.
            Assert.Equal("BookCollection.ChooseDate", survey.MapLastPageName("ConsumerCollectionsDateActivity"));
            Assert.Equal("BookCollection.ChooseDate", survey.MapLastPageName("ConsumerCollection5DateVC"));

            // Coming from the send-item flow switches the mapping to names with the SendItem
            // prefix.
            survey.FromSendItem = true;
            Assert.Equal("SendItem.BasketSummary", survey.MapLastPageName("SendAnItemSummaryActivity"));
        }

        [Fact]
        public void TrackedItemBecomesAVisitedNotificationOnlyWithACurrentEstimate()
        {
            var manager = new Notifications();

            // An estimated delivery before today adds no notification and leaves nothing marked as
            // last visited.
            manager.AddTrackingHistoryNotification(new MailPieces
            {
                MailPieceId = "PAST1",
                EstimatedDelivery = new EstimatedDelivery { Date = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") }
            });
            Assert.Empty(manager.Notifications);
            Assert.Null(manager.LastVisitedNotification);

            // With tomorrow's estimate, the item becomes the single notification. It is stamped as
            // visited and becomes LastVisitedNotification.
            manager.AddTrackingHistoryNotification(new MailPieces
            {
                MailPieceId = "NEXT1",
                LastEventCode = "EVAIP",
                EstimatedDelivery = new EstimatedDelivery { Date = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") }
            });
            var notification = Assert.Single(manager.Notifications);
            Assert.Equal("NEXT1", notification.MailPieceId);
            Assert.NotNull(notification.LastVisitedTimestamp);
            Assert.Equal("NEXT1", manager.LastVisitedNotification.MailPieceId);
        }
    }
}
