using Android.Graphics.Drawables;

namespace SelveTor.Droid.Dialogs
{
    /// <summary>
    /// A spinner over the screen while a request runs. It can't be cancelled by the user; Hide
    /// closes it, and both Show and Hide may be called again at any time.
    /// </summary>
    public class LoadingDialog : Dialog
    {
        private readonly Activity activity;

        public LoadingDialog(Activity activity) : base(activity)
        {
            this.activity = activity;

            Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            SetContentView(new ProgressBar(activity));
            SetCancelable(false);
            SetCanceledOnTouchOutside(false);
        }

        /// <summary>
        /// Does nothing while already showing or when the screen is closing.
        /// </summary>
        public override void Show()
        {
            if (IsShowing || activity.IsFinishing || activity.IsDestroyed)
            {
                return;
            }

            base.Show();
        }

        public override void Hide()
        {
            if (IsShowing)
            {
                Dismiss();
            }
        }
    }
}
