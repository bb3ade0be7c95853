using Android.Content;
using Android.OS;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Survey;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// Base of the book-a-collection screens: sets the screen's layout, shares the booking in
    /// progress and shows how long the chosen time slot is still held. Leaving the journey asks
    /// first unless a screen says otherwise.
    /// </summary>
    public abstract class ConsumerCollectionsBaseActivity : BaseActivity
    {
        /// <summary>
        /// Extra holding the index of the item being edited.
        /// </summary>
        public const string EditCollectionItemId = "key_edit_collection_item_id";

        private const string ReservationTimeFragmentTag = "reservation_time_fragment";
        private const int ReservationTimerIntervalMs = 1000;

        private ConsumerCollectionsReservationTimeFragment reservationTimeFragment;
        private Handler reservationTimerHandler;

        protected ConsumerCollectionProgressModel ProgressModelInstance => ConsumerCollectionProgressModel.Instance;

        protected abstract int ContentViewId { get; }

        protected override bool DisplayWarningOnNavigateAway => true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(ContentViewId);
        }

        protected override void OnPause()
        {
            StopReservationTimer();
            base.OnPause();
        }

        protected bool IsSurveyEnabled()
        {
            return SurveyManager.Instance.SurveyEnabled;
        }

        protected virtual void ShowCollectionTnC()
        {
            var intent = new Intent(this, typeof(ConsumerCollectionsTermsAndConditionsActivity));
            intent.PutExtra("tv_title", StringResource.book_a_collection);
            TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.None);
        }

        /// <summary>
        /// Puts the held-time counter in the given container, starting at the time left.
        /// </summary>
        protected void ShowReservationTimeFragment(int containerId)
        {
            reservationTimeFragment = ConsumerCollectionsReservationTimeFragment.NewInstance(GetReservationTimeLeft());

            SupportFragmentManager.BeginTransaction()
                .Replace(containerId, reservationTimeFragment, ReservationTimeFragmentTag)
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Counts the held time down every second while the screen is in front. When it runs out
        /// the counter says so and the user is asked to start the booking again.
        /// </summary>
        protected void StartReservationTimer()
        {
            StopReservationTimer();
            reservationTimerHandler = new Handler(Looper.MainLooper);
            reservationTimerHandler.Post(ReservationTimerTick);
        }

        private void StopReservationTimer()
        {
            reservationTimerHandler?.RemoveCallbacks(ReservationTimerTick);
            reservationTimerHandler = null;
        }

        private void ReservationTimerTick()
        {
            if (reservationTimeFragment == null)
            {
                return;
            }

            if (ProgressModelInstance.IsReservationTimerActive())
            {
                reservationTimeFragment.Time = GetReservationTimeLeft();
                reservationTimerHandler?.PostDelayed(ReservationTimerTick, ReservationTimerIntervalMs);
                return;
            }

            StopReservationTimer();

            if (reservationTimeFragment.View != null)
            {
                reservationTimeFragment.TimeExpired();
            }

            TooltipDialog.ShowOkDialog(this, StringResource.reservation_expired, StringResource.your_reservation_has_expired_please_start_again, () =>
            {
                TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsActivity>(this, thisViewType, TransitionAnimationType.None);
            });
        }

        private TimeSpan GetReservationTimeLeft()
        {
            var expiryTime = ProgressModelInstance.ConsumerCollectionsRequestModel?.TimeslotReservationExpiryTime;
            if (!expiryTime.HasValue)
            {
                return TimeSpan.Zero;
            }

            var timeLeft = expiryTime.Value.ToUniversalTime() - DateTime.UtcNow;
            return timeLeft > TimeSpan.Zero ? timeLeft : TimeSpan.Zero;
        }
    }
}
