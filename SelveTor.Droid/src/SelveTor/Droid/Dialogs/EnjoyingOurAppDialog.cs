/*
 * A non-cancellable dialog that asks for a thumbs up or thumbs down. A thumbs up leads to the
 * store page through AppReviewManager, and a thumbs down opens the in-app feedback sheet. Both
 * first check connectivity and, when offline, show a retry prompt instead. When the dialog was
 * opened on story completion, either thumb also records the review date, while Close only
 * dismisses.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using SelveTor.Droid.AppReview;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Enums;
using Library.SelveTor.Shared.Helper;
using Java.Lang;
using AndroidX.AppCompat.App;
using Android.Widget;

namespace SelveTor.Droid.Dialogs
{
    public class EnjoyingOurAppDialog : BaseDialog
    {

        RMButtonSecondary _btnClose;
        Android.App.Activity _activity;
        /// <summary>
        /// When true, each thumb click calls UpdateLastReviewedDate.
        /// </summary>
        private bool _onStoryCompletion;
        Android.Widget.ImageView _iv_image_thumbs_up, _iv_image_thumbs_down;

        #region Constructors
        public EnjoyingOurAppDialog(Android.App.Activity activity, bool onStoryCompletion) : base(activity)
        {
            _activity = activity;
            _onStoryCompletion = onStoryCompletion;
        }
        #endregion

        #region Overriden methods
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.enjoying_our_app_dialog_layout);

            var textView1 = FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.dialog_title);

            FontHelper.SetStyle(activity, textView1, StringResource.enjoying_our_app, FontSizeType.MEDIUM, FontFaceType.MEDIUM, ColorHelper.BlackHex2A2A2D, null);

            var textView2 = FindViewById<SelveTor.Droid.CustomWidgets.TextviewPrimary>(Resource.Id.dialog_description);

            FontHelper.SetStyle(activity, textView2, StringResource.leave_us_a_thumbs_up_or_thumbs_down, FontSizeType.REGULAR, FontFaceType.REGULAR, ColorHelper.BlackHex2A2A2D, null);

            _iv_image_thumbs_up = FindViewById<ImageView>(Resource.Id.image_thumbs_up);
            _iv_image_thumbs_up.SetImageResource(Resource.Drawable.thumbs_up);
            _iv_image_thumbs_up.Click += OnThumbsUpClicked;

            _iv_image_thumbs_down = FindViewById<ImageView>(Resource.Id.image_thumbs_down);
            _iv_image_thumbs_down.SetImageResource(Resource.Drawable.thumbs_down);
            _iv_image_thumbs_down.Click += OnThumbsDownClicked;

            _btnClose = FindViewById<RMButtonSecondary>(Resource.Id.btn_close);
            _btnClose.Text = StringResource.close;
            _btnClose.Click += OnButtonCloseClick;

            AdjustWindowWidth();
            // The back button and outside touches do not dismiss, so the only exits are Close and
            // the two thumbs.
            this.SetCancelable(false);
            this.SetCanceledOnTouchOutside(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Each field is checked because Dispose can run without OnCreate having assigned it.
            base.Dispose(disposing);

            if (_btnClose != null)
            {
                _btnClose.Click -= OnButtonCloseClick;
            }
            if (_iv_image_thumbs_up != null)
            {
                _iv_image_thumbs_up.Click -= OnThumbsUpClicked;
            }
            if (_iv_image_thumbs_down != null)
            {
                _iv_image_thumbs_down.Click -= OnThumbsDownClicked;
            }
        }
        #endregion

        #region Events
        private void OnButtonCloseClick(object sender, System.EventArgs e)
        {
            Dismiss();
        }
        #endregion

        void LaunchPlayStore()
        {
            AppReviewManager.Instance.LaunchPlayStore(_activity);
        }

        private void OnThumbsUpClicked(object sender, System.EventArgs e)
        {
            // ShowReviewDialog is async void, so the date update below runs straight away, before
            // the network check finishes and whatever its result.
            ShowReviewDialog(LaunchPlayStore);

            if (_onStoryCompletion)
                AppReviewManager.Instance.UpdateLastReviewedDate();
        }

        private void OnThumbsDownClicked(object sender, System.EventArgs e)
        {
            ShowReviewDialog(LaunchInternalAppFeedback);

            if (_onStoryCompletion)
                AppReviewManager.Instance.UpdateLastReviewedDate();
        }

        private void LaunchInternalAppFeedback()
        {
            var dialog = new InternalAppReviewDialog();
            // The cast requires the host activity to be an AppCompatActivity, since the sheet goes
            // through its support fragment manager.
            dialog.Show(((AppCompatActivity)activity).SupportFragmentManager, "internalAppReviewDialog");
        }

        private async void ShowReviewDialog(System.Action action)
        {
            // When online, this dialog is dismissed first and then the action runs. When offline,
            // Try again calls this method again with the same action, so it repeats until the
            // device is online or the user cancels.
            if (await NetworkHelper.IsOnline(_activity))
            {
                this.Dismiss();
                action?.Invoke();
            }
            else {
                var dialog = new TooltipDialog(_activity, StringResource.oops,
                StringResource.something_went_wrong_please_check_,
                null, null, false, false, null, null, false, null, false, false);

                dialog.AddPositiveButton(_activity, StringResource.try_again, () => ShowReviewDialog(action));
                // Dismiss here is this dialog's own method, so Cancel closes the review dialog.
                dialog.AddNegativeButton(_activity, StringResource.cancel, Dismiss);
                dialog.Show();
            }
        }
    }
}
