using Library.SelveTor.Shared.SqlLite;
using Xunit;

namespace SelveTor.Tests.Library
{
    [Collection(DeviceCollection.Name)]
    public class SqlExpiryTests : DeviceScope
    {
        [Fact]
        public void ImageCacheKeepsOneRowForEachResource()
        {
            var table = new SqlImageCache();
            table.Add(new global::Library.SelveTor.Portable.Models.SqlLite.AdvertImageModel { ResourceId = "banner", Content = new byte[] { 1 } });
            // A second row for the same ResourceId is ignored, and the first content stays.
            table.Add(new global::Library.SelveTor.Portable.Models.SqlLite.AdvertImageModel { ResourceId = "banner", Content = new byte[] { 2 } });

            Assert.Single(table.GetItems());
            Assert.Equal(new byte[] { 1 }, table.Get("banner").Content);
        }

        [Fact]
        public void ExpiredSignUpDataIsRemovedFromTheStoredRow()
        {
            var table = new SqlRegistration();
            table.Add("device-1", new global::Library.SelveTor.Portable.Models.WebService.Registration.NewUserRequestBody());
            table.SetToken("token-1");
            var stored = table.GetItems().Single();
            // The expiry is backdated to avoid waiting.
            stored.DataExpiryDate = DateTime.Now.AddMinutes(-1);
            table.Update(stored);

            table.RemoveExpiredData();

            // The row stays, but its token and sign-up details are cleared.
            Assert.Null(table.GetToken());
            Assert.Null(table.GetItems().Single().RegistrationDetails);
        }

        [Fact]
        public void FeedbackEntriesGoAfterNinetyDays()
        {
            var table = new SqlTrackedItemsFeedback();
            table.InsertOrUpdateEntry("OLD1");
            table.InsertOrUpdateEntry("NEW1");
            var old = table.GetItemByMailPieceId("OLD1");
            // 91 days is past the 90-day limit.
            old.InsertedDate = DateTime.Now.AddDays(-91);
            table.Update(old);

            table.RemoveExpiredItems();

            Assert.Null(table.GetItemByMailPieceId("OLD1"));
            Assert.NotNull(table.GetItemByMailPieceId("NEW1"));
        }

        [Fact]
        public void UntrackableReferenceIsForgottenAfterTenDaysAndCanBeAddedAgain()
        {
            var table = new SqlNoTrackingAvailable();
            table.InsertEntry("AB123", "E1");
            // A repeat of the same reference within ten days is ignored, so E1 stays.
            table.InsertEntry("AB123", "E2");
            Assert.Equal("E1", table.GetMailPiecesByReference("AB123").Error.ErrorCode);

            var stored = table.GetItems().Single();
            // At 11 days the row is stale, and the next insert replaces it instead of adding a
            // second row.
            stored.DateCreated = DateTime.Now.AddDays(-11);
            table.Update(stored);
            table.InsertEntry("AB123", "E3");

            Assert.Equal("E3", table.GetMailPiecesByReference("AB123").Error.ErrorCode);
            Assert.Single(table.GetItems());
        }

        [Fact]
        public void UntrackableReferencesAreCappedAtTenDroppingTheOldest()
        {
            var table = new SqlNoTrackingAvailable();
            table.InsertEntry("OLDEST", null);
            var oldest = table.GetItems().Single();
            // OLDEST is backdated so it is the oldest by DateCreated. It is still inside ten days,
            // so the cap removes it, not expiry.
            oldest.DateCreated = DateTime.Now.AddDays(-5);
            table.Update(oldest);

            for (var i = 1; i <= 10; i++)
            {
                table.InsertEntry("REF" + i, null);
            }

            Assert.Equal(10, table.GetItems().Count);
            Assert.Null(table.GetMailPiecesByReference("OLDEST"));
            Assert.NotNull(table.GetMailPiecesByReference("REF10"));
        }

        [Fact]
        public void FiveFailedLoginsLockTheAccountWhateverTheEmailCase()
        {
            var table = new SqlLoginAttempt();

            for (var i = 0; i < 4; i++)
            {
                // The email is matched without regard to case. Four failures leave one of five.
                table.SetFailedAttempt("Someone@Example.com");
            }
            Assert.False(table.IsAccountLocked("someone@example.com"));
            // The text starts with two newlines and uses the singular for one attempt.
            Assert.Equal("\n\n1 attempt remaining.", table.GetRemainingAttemptsText("SOMEONE@example.com"));

            table.SetFailedAttempt("someone@example.com");
            Assert.True(table.IsAccountLocked("Someone@Example.com"));
            Assert.False(table.IsAccountLocked("other@example.com"));

            // A successful login deletes the record and the count with it.
            table.SuccessLoginDeleteModel("SOMEONE@EXAMPLE.COM");
            Assert.False(table.IsAccountLocked("someone@example.com"));
        }

        [Fact]
        public void LockLapsesThirtyMinutesAfterTheLastFailure()
        {
            var table = new SqlLoginAttempt();
            for (var i = 0; i < 5; i++)
            {
                table.SetFailedAttempt("someone@example.com");
            }
            var record = table.GetItems().Single();
            // 31 minutes is past the 30-minute window counted from LastAttemptDate.
            record.LastAttemptDate = DateTime.Now.AddMinutes(-31);
            table.Update(record);

            table.SetFailedAttempt("someone@example.com");

            // The old failures no longer count: this one is the first of a new five.
            Assert.False(table.IsAccountLocked("someone@example.com"));
            Assert.Equal("\n\n4 attempts remaining.", table.GetRemainingAttemptsText("someone@example.com"));
        }
    }
}
