/*
 * Starts and finishes activities with a chosen animation. Each start method except the Result
 * overload first writes the footer view type as its enum name under KeyFooterViewType. It then
 * starts the activity and only after that calls SetStartTransition, because
 * OverridePendingTransition applies to the transition just requested. Finish likewise applies
 * SetEndTransition after finishing. The flag variants decide what happens to activities already in
 * the task.
 */
using Android.App;
using Android.Content;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Android.OS;

namespace SelveTor.Droid.HelperUI
{
    internal static class TransitionHelper
    {
        /// <summary>
        /// The extra holds FooterViewType.ToString(), for example "None" when a caller passes no
        /// type.
        /// </summary>
        public static string KeyFooterViewType = "key_footer_view_type";

        #region Class Method Section - public: StartActivity, StartActivityForResult, Finish - private: SetStartTransition, SetEndTransition
        public static void StartActivity(Activity activity, Intent intent, FooterViewType viewType = FooterViewType.None, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            // Any footer type already in the intent is replaced.
            intent.PutExtra(KeyFooterViewType, viewType.ToString());
            activity.StartActivity(intent);
            SetStartTransition(activity, animType);
        }

        /// <summary>
        /// Extension form, so a caller can write
        /// activity.StartActivity&lt;HomeMainMenuActivity&gt;() without building an intent.
        /// </summary>
        public static void StartActivity<T>(this Activity activity, FooterViewType viewType = FooterViewType.None, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            Intent intent = new Intent(activity, typeof(T));
            intent.PutExtra(KeyFooterViewType, viewType.ToString());
            activity.StartActivity(intent);
            SetStartTransition(activity, animType);
        }

        public static void StartActivityForResult(Activity activity, Intent intent, int requestCode, FooterViewType viewType = FooterViewType.None, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            intent.PutExtra(KeyFooterViewType, viewType.ToString());
            // The request code comes back with the result in the calling activity's
            // OnActivityResult.
            activity.StartActivityForResult(intent, requestCode);
            SetStartTransition(activity, animType);
        }

        public static void StartActivityClearSingleTop<T>(Activity activity, FooterViewType viewType = FooterViewType.None, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            Intent intent = new Intent(activity, typeof(T));
            intent.PutExtra(KeyFooterViewType, viewType.ToString());
            // ClearTop with SingleTop: if T is already in the task, the activities above it are
            // finished and that instance receives the intent through OnNewIntent instead of being
            // recreated.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            activity.StartActivity(intent);
            SetStartTransition(activity, animType);
        }

        public static void StartActivityNewTask<T>(Activity activity, FooterViewType viewType = FooterViewType.None, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            Intent intent = new Intent(activity, typeof(T));
            intent.PutExtra(KeyFooterViewType, viewType.ToString());
            // NewTask with ClearTask empties the current task, so T becomes its root and Back
            // cannot return to the earlier screens.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.ClearTask);
            activity.StartActivity(intent);
            SetStartTransition(activity, animType);
        }

        /// <summary>
        /// Unlike the other overloads, this one adds no footer type, and it sets the current
        /// activity's result with the same intent before starting T.
        /// </summary>
        public static void StartActivityClearSingleTop<T>(Activity activity, Result result, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            Intent intent = new Intent(activity, typeof(T));

            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            activity.SetResult(result, intent);
            activity.StartActivity(intent);
            SetStartTransition(activity, animType);
        }
        public static void StartActivityClearSingleTop(Activity activity, Intent intent, FooterViewType viewType = FooterViewType.None, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            intent.PutExtra(KeyFooterViewType, viewType.ToString());
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            activity.StartActivity(intent);
            SetStartTransition(activity, animType);
        }
        public static void Finish(Activity activity, TransitionAnimationType animType = TransitionAnimationType.None)
        {
            // An activity that is already finishing is not finished again, but the end animation
            // is still applied.
            if (!activity.IsFinishing)
            {
                activity.Finish();
            }
            SetEndTransition(activity, animType);
        }

        private static void SetStartTransition(Activity activity, TransitionAnimationType animationType)
        {
            switch (animationType)
            {
                // Opening slides the new screen in from the right; SetEndTransition uses the
                // mirrored pair when closing.
                case TransitionAnimationType.SlideLeftRight:
                    activity.OverridePendingTransition(Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
                    break;
                case TransitionAnimationType.SlideUpDown:
                    activity.OverridePendingTransition(Resource.Animation.slide_in_from_bottom, Resource.Animation.slide_out_to_top);
                    break;
                case TransitionAnimationType.Fade:
                    activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                    break;
                case TransitionAnimationType.None:
                    // Zero for both resources turns the animation off instead of using the system
                    // default.
                    activity.OverridePendingTransition(0, 0);
                    break;
            }
        }

        private static void SetEndTransition(Activity activity, TransitionAnimationType animationType)
        {
            switch (animationType)
            {
                case TransitionAnimationType.SlideLeftRight:
                    activity.OverridePendingTransition(Resource.Animation.slide_in_from_left, Resource.Animation.slide_out_to_right);
                    break;
                case TransitionAnimationType.SlideUpDown:
                    activity.OverridePendingTransition(Resource.Animation.slide_in_from_bottom, Resource.Animation.slide_out_to_top);
                    break;
                case TransitionAnimationType.Fade:
                    activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                    break;
                case TransitionAnimationType.None:
                    activity.OverridePendingTransition(0, 0);
                    break;
            }
        }
        #endregion class methods
    }
}
