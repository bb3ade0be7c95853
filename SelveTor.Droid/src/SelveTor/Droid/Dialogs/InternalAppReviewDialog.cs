/*
 * A bottom sheet fragment that shows a feedback survey web page in a WebView, with a close button.
 * OnCreateView inflates the layout, wires the button and loads the resource URL with parameters
 * added by LinkHelper. OnViewCreated registers the fragment as the dialog's show listener. OnShow
 * can then, once the sheet exists, expand it, block dragging and cancelling, and stretch it to the
 * device height. OnDestroy detaches the close handler.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Google.Android.Material.BottomSheet;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Shared.Helper;
using Java.Lang;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.Dialogs
{

    public class InternalAppReviewDialog : BottomSheetDialogFragment, IDialogInterfaceOnShowListener
    {
        private WebView _webView;
        private RMButtonTertiary _btnClose;
        /// <summary>
        /// This is the base survey address from the shared URL resources. Parameters are appended
        /// when the page is loaded.
        /// </summary>
        private string _url = UrlStringResource.inmoment_feedback_survey;

        #region Overriden methods

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.view_internal_app_review, container, false);
            _btnClose = view.FindViewById<RMButtonTertiary>(Resource.Id.btn_close);
            FontHelper.SetStyle(view.Context, _btnClose, StringResource.close, FontSizeType.EXTRA_MEDIUM, FontFaceType.REGULAR, ColorHelper.RedHexD40918, null);
            _btnClose.ContentDescription = AccessibilityResource.close;
            _btnClose.Click += OnCloseButtonClicked;
            _webView = view.FindViewById<WebView>(Resource.Id.webView);
            SetUpWebView();

            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The listener is registered here because by now the fragment's Dialog exists but has
            // not been shown yet.
            if (Dialog is BottomSheetDialog dialog)
            {
                dialog.SetOnShowListener(this);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _btnClose.Click -= OnCloseButtonClicked;
        }
        #endregion

        #region Private Methods

        private void OnCloseButtonClicked(object sender, System.EventArgs e)
        {
            this.Dismiss();
        }
        private void SetUpWebView()
        {
            if (_webView == null)
                return;
            _webView.Settings.JavaScriptEnabled = true;
            // Page navigation inside the WebView is handled by this client, which is given the
            // host activity.
            _webView.SetWebViewClient(new MosaicWebViewBaseClient(Activity));
            var url = LinkHelper.AppendUrlParameters(_url);
            _webView.LoadUrl(url);
        }

        /// <summary>
        /// This method decides the dialog height
        /// </summary>
        public void OnShow(IDialogInterface dialog)
        {
            if (dialog is BottomSheetDialog d)
            {
                // design_bottom_sheet is the Material library's id for the sheet container inside
                // a BottomSheetDialog.
                var bottomSheet = d.FindViewById(Resource.Id.design_bottom_sheet);

                if (bottomSheet is not null)
                {
                    // set the sheet to STATE_EXPANDED in full
                    BottomSheetBehavior.From(bottomSheet).State = BottomSheetBehavior.StateExpanded;

                    //  to prevent the InternalAppReviewDialog from being dismissed due to the gestures
                    d.Behavior.Draggable = false;
                    // Back presses and outside taps are blocked too, which leaves the close button
                    // as the only exit.
                    d.SetCancelable(false);

                    // Maximize height similar to Android < 12
                    var layoutParams = bottomSheet.LayoutParameters;

                    if (layoutParams is not null)
                    {
                        // Setting the container's height to the device height makes the expanded
                        // sheet fill the screen.
                        layoutParams.Height = DeviceHelper.GetHeight(Activity);
                        bottomSheet.LayoutParameters = layoutParams;
                    }
                }
            }
        }
        #endregion
    }
}
