using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class SqlPacingTests : DeviceScope
    {
        [Fact]
        public void InformationMessageIsHiddenWhileSnoozedAndForGoodOnceDismissed()
        {
            var table = new SqlInformationMessagesAlreadyDisplayed();
            // An id with no row is shown.
            Assert.True(table.MessageToBeShown(1));

            table.InsertUpdateEntry(1, remindMeLater: DateTime.Now.AddDays(1));
            // A snooze time already past no longer hides the message.
            table.InsertUpdateEntry(2, remindMeLater: DateTime.Now.AddMinutes(-1));
            table.InsertUpdateEntry(3, remindMeLater: DateTime.Now.AddMinutes(-1));
            // dontShowAgain hides the message for good, even after its snooze has lapsed.
            table.InsertUpdateEntry(3, dontShowAgain: true);

            Assert.False(table.MessageToBeShown(1));
            Assert.True(table.MessageToBeShown(2));
            Assert.False(table.MessageToBeShown(3));
        }

        [Fact]
        public void AddressSearchesStopAtFiftyADayAndStartAgainTheNextDay()
        {
            var table = new SqlPostcodeAnywhere();
            // 49 searches leave one. The 50th returns 0 remaining and blocks further searches.
            for (var i = 0; i < 49; i++)
            {
                table.UpdateSearchForAddressPostcode();
            }
            Assert.True(table.CanSearchForAddressPostcode());

            Assert.Equal(0, table.UpdateSearchForAddressPostcode());
            Assert.False(table.CanSearchForAddressPostcode());

            var quota = table.GetItems().Single();
            // Moving LastIncreaseDate back a day restores the full 50.
            quota.LastIncreaseDate = DateTime.Now.AddDays(-1);
            table.Update(quota);

            Assert.True(table.CanSearchForAddressPostcode());
            Assert.Equal(50, table.GetRemainingSearchCounter());
        }

        [Fact]
        public void AnonymousTrackingCountRunsPerTokenAndIsNotReportedAfterItExpires()
        {
            var table = new SqlAnonTrackingCount();
            // Counts are kept per token expiry time.
            var firstToken = DateTime.Now.AddHours(1);
            var nextToken = DateTime.Now.AddHours(2);

            table.IncreaseCountByOne(firstToken);
            table.IncreaseCountByOne(firstToken);
            Assert.Equal(2, table.GetTodayCount());

            // A new expiry starts again from 1.
            table.IncreaseCountByOne(nextToken);
            Assert.Equal(1, table.GetTodayCount());

            // An expired token's count reads null, not 0.
            table.IncreaseCountByOne(DateTime.Now.AddMinutes(-1));
            Assert.Null(table.GetTodayCount());
        }

        [Fact]
        public void RedeliveryUsesStopAtZeroUntilTheAnonymousTokensExpire()
        {
            var keyChain = new KeyChainHelper();
            // This expiry is written from UtcNow, unlike the local times used elsewhere.
            LoginTokenHelper.AddAnonToken(keyChain, AnonTokenType.AnonRedelivery, "sso", DateTime.UtcNow.AddDays(1).ToString());
            var table = new SqlAnonRedeliveryCounter();

            for (var i = 0; i < SqlAnonRedeliveryCounter.TotalUsagesPerToken; i++)
            {
                table.DecreaseUsageCounter();
            }
            // Decreasing at zero stays at 0 and never goes negative.
            Assert.Equal(0, table.DecreaseUsageCounter());
            Assert.Equal(0, table.GetRemainingUsages());

            // Once the anonymous token has expired, the remaining usages reset to
            // TotalUsagesPerToken.
            LoginTokenHelper.AddAnonToken(keyChain, AnonTokenType.AnonRedelivery, "sso", DateTime.UtcNow.AddDays(-1).ToString());

            Assert.Equal(SqlAnonRedeliveryCounter.TotalUsagesPerToken, table.GetRemainingUsages());
        }
    }
}
