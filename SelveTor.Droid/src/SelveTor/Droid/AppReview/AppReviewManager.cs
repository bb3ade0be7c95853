using Android.Content;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.AppReview
{
    /// <summary>
    /// Decides when a signed-in user is asked whether they enjoy the app: after a few completed
    /// journeys ("stories"), and not again until some time has passed since the last answer or
    /// the last time the question was left unanswered.
    /// </summary>
    public class AppReviewManager
    {
        private const int StoriesBeforeAsking = 3;
        private const int DaysAfterReview = 90;
        private const int DaysAfterUnansweredAsk = 30;

        private static AppReviewManager instance;

        public static AppReviewManager Instance => instance ??= new AppReviewManager();

        /// <summary>
        /// True when no earliest date to ask again is stored, or that date has come.
        /// </summary>
        public bool ShouldDialogBeShown()
        {
            var earliestAskDate = new SqlAppReviewDays().GetRecord();
            return earliestAskDate == null || DateTime.Now >= earliestAskDate.Value;
        }

        /// <summary>
        /// The user answered: the question waits the full period before it comes back.
        /// </summary>
        public void UpdateLastReviewedDate()
        {
            var now = DateTime.Now;
            new SqlAppReviewedDate().Set(now);
            new SqlAppReviewDays().Set(now.AddDays(DaysAfterReview), false);
        }

        /// <summary>
        /// Counts a completed journey; every third one asks the question when it is due. Until it
        /// is answered, the question waits a shorter period.
        /// </summary>
        public void StoryCompleted(Activity activity)
        {
            var stories = new SqlStoryCompletion();
            int count = (stories.GetRecord() ?? 0) + 1;

            if (count < StoriesBeforeAsking || LoginTokenHelper.IsAnonymousUser || !ShouldDialogBeShown())
            {
                stories.Set(count);
                return;
            }

            stories.Set(0);
            new SqlAppReviewDays().Set(DateTime.Now.AddDays(DaysAfterUnansweredAsk), true);
            new EnjoyingOurAppDialog(activity, true).Show();
        }

        /// <summary>
        /// Opens the app's page in the store app, or in the browser when no store app is there.
        /// </summary>
        public void LaunchPlayStore(Activity activity)
        {
            var storeIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse($"market://details?id={activity.PackageName}"));

            if (storeIntent.ResolveActivity(activity.PackageManager) != null)
            {
                activity.StartActivity(storeIntent);
                return;
            }

            activity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse($"https://play.google.com/store/apps/details?id={activity.PackageName}")));
        }
    }
}
