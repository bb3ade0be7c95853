using Library.SelveTor.Shared.Torvarel;
using Torvarel;
using Xunit;
using static Torvarel.ConsentManager;

namespace SelveTor.Tests.Library
{
    /// <summary>
    /// The app has one tag manager instance for the process, so each test starts by revoking
    /// whatever consent it holds.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class TorvarelConsentTests
    {
        private readonly Android.App.Application application = (Android.App.Application)Android.App.Application.Context;

        public TorvarelConsentTests()
        {
            // The instance must exist before consent can be revoked. Revoking here gives each test
            // no consent to start with.
            TorvarelAppInstance.GetTorvarel(application);
            TorvarelConsentHelper.PermanentlyRevokeUserConsentCategories_Internal();
        }

        [Fact]
        public void DialogShowsUntilConsentIsSavedWithItsTime()
        {
            Assert.True(TorvarelConsentHelper.ShouldShowDialog(application));

            Assert.True(TorvarelConsentHelper.SaveUserConsentCategories(application, new List<int> { (int)ConsentCategory.Email }, false));

            Assert.False(TorvarelConsentHelper.ShouldShowDialog(application));
            Assert.Equal(new[] { (int)ConsentCategory.Email }, TorvarelConsentHelper.GetUserConsentCategoryIds(application));
            Assert.True(TorvarelConsentHelper.HasUserGivenConsent(ConsentCategory.Email));
            // The consent time is held in the data layer as Unix milliseconds. It must fall within
            // the last minute (0 to 60 000 ms).
            var consentMilliseconds = (long)TorvarelAppInstance.GetTorvarel(application).GetFromDataLayer(TorvarelConsentHelper.UserConsentUtcTimestampKey);
            Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - consentMilliseconds, 0, 60_000);
        }

        [Fact]
        public void RevokingConsentAsksAgainAndDropsTheConsentTime()
        {
            TorvarelConsentHelper.SaveUserConsentCategories(application, new List<int> { (int)ConsentCategory.Email }, true);

            // Revoking brings the dialog back, withdraws the category and removes the stored
            // consent time entirely.
            TorvarelConsentHelper.PermanentlyRevokeUserConsentCategories_Internal();

            Assert.True(TorvarelConsentHelper.ShouldShowDialog(application));
            Assert.False(TorvarelConsentHelper.HasUserGivenConsent(ConsentCategory.Email));
            Assert.Null(TorvarelAppInstance.GetTorvarel(application).GetFromDataLayer(TorvarelConsentHelper.UserConsentUtcTimestampKey));
        }
    }
}
