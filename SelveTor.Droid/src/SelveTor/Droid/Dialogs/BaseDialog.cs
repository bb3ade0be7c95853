using Android.Views;

namespace SelveTor.Droid.Dialogs
{
    /// <summary>
    /// Base of the app's own dialogs: keeps the activity they show over and lets them take most of
    /// the screen width.
    /// </summary>
    public abstract class BaseDialog : Dialog
    {
        protected readonly Activity activity;

        protected BaseDialog(Activity activity) : base(activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// Call after SetContentView: the dialog takes nine tenths of the screen width, with the
        /// height its content needs.
        /// </summary>
        protected void AdjustWindowWidth()
        {
            int width = (int)(activity.Resources.DisplayMetrics.WidthPixels * 0.9);
            Window?.SetLayout(width, ViewGroup.LayoutParams.WrapContent);
        }
    }
}
