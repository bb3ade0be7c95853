using Android.App;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.AppReview;
using SelveTor.Droid.Dialogs;
using SelveTor.Tests.Library;
using Xunit;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// When the review prompt may come after a completed journey, on a fresh device with a screen
    /// open.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class AppReviewManagerTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor, so the device is fresh before the screen
        /// is launched.
        /// </summary>
        private readonly FreshDevice device = new FreshDevice();
        private readonly Activity screen;

        public AppReviewManagerTests()
        {
            screen = ActivityStack.Launch(typeof(Screen));
        }

        public void Dispose()
        {
            // The screen is finished and its pending UI work run before the device scope ends.
            screen.Finish();
            UiLoop.RunPending();
            device.Dispose();
        }

        private sealed class FreshDevice : DeviceScope
        {
        }

        public class Screen : Activity
        {
        }

        private void CompleteStories(int count)
        {
            for (int i = 0; i < count; i++)
            {
                AppReviewManager.Instance.StoryCompleted(screen);
            }
        }

        private static bool PromptShowing() => ActivityStack.Dialogs.Any(x => x is EnjoyingOurAppDialog);

        /// <summary>
        /// Remaining wait is the stored date minus now. A 30-day wait therefore reads just under 30
        /// days, hence the 29.9 to 30 range.
        /// </summary>
        private static TimeSpan WaitBeforeAskingAgain() => new SqlAppReviewDays().GetRecord().Value - DateTime.Now;

        [Fact]
        public void GuestIsNeverAskedHoweverManyJourneysEnd()
        {
            // Without a sign-in the journeys are still counted, up to 4, but the prompt never
            // appears.
            CompleteStories(4);

            Assert.False(PromptShowing());
            Assert.Equal(4, new SqlStoryCompletion().GetRecord());
        }

        [Fact]
        public void SignedInUserIsAskedOnTheThirdJourneyThenWaitsLongerOnceAnswered()
        {
            LoginTokenHelper.SaveDetailsOnLogin(new KeyChainHelper(), new LoginResultModel
            {
                AccessToken = "access-1",
                RefreshToken = "refresh-1",
                TokenType = "Bearer",
                ExpiresIn = "3600",
                Guid = "user-guid-1"
            }, "someone@example.com");

            CompleteStories(2);
            Assert.False(PromptShowing());

            CompleteStories(1);
            Assert.True(PromptShowing());
            // Showing the prompt resets the journey count to zero.
            Assert.Equal(0, new SqlStoryCompletion().GetRecord());
            // Unanswered, the question waits a month; three more journeys don't bring it back.
            Assert.InRange(WaitBeforeAskingAgain().TotalDays, 29.9, 30);
            Assert.False(AppReviewManager.Instance.ShouldDialogBeShown());
            // The count climbs again to 3 while the wait holds the prompt back.
            CompleteStories(3);
            Assert.Equal(3, new SqlStoryCompletion().GetRecord());

            // Answering sets the next ask 90 days away and makes the stored date permanent rather
            // than temporary.
            AppReviewManager.Instance.UpdateLastReviewedDate();

            Assert.InRange(WaitBeforeAskingAgain().TotalDays, 89.9, 90);
            Assert.False(new SqlAppReviewDays().GetRecord().IsTemp);
        }
    }
}
