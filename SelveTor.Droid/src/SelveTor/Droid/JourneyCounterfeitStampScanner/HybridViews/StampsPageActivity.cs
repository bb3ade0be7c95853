using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils.PennyBlack;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Activities;
using SelveTor.Droid.ArImages.Views;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyPennyBlack;

namespace SelveTor.Droid.JourneyCounterfeitStampScanner.HybridViews
{
    /// <summary>
    /// The stamps: special stamps, where to buy them and how their barcodes bring them to life.
    /// The journeys that the stamp settings turn on start here: a barcoded stamp scanned opens its
    /// video messages, the AR camera plays a special stamp's video (on a phone with AR), and the
    /// counterfeit stamp checker. A guest has a number of barcoded stamps before being asked to
    /// log in.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class StampsPageActivity : BaseActivity
    {
        /// <summary>
        /// Differs from the counterfeit scanner's 125, so each screen knows its own scan.
        /// </summary>
        private const int StampBarcodeRequestCode = 126;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_stamps_page);

            new CustomToolbar(this, StringResource.ar_special_stamps);
            footer = new Footer(this, thisViewType);

            var barcodedStamps = FindViewById<ButtonPrimary>(Resource.Id.btn_barcoded_stamps);
            barcodedStamps.Text = StringResource.scan_a_barcode;
            // Each journey's button is hidden, not disabled, when its stamp setting is off.
            barcodedStamps.Visibility = PennyBlackManager.Instance.BarcodedStampsJourney.IsActive ? ViewStates.Visible : ViewStates.Gone;
            barcodedStamps.Click += (s, e) =>
            {
                // Barcoded stamps use their own guest counter, separate from the counterfeit
                // checker's.
                if (LoginTokenHelper.IsAnonymousUser && new SqlAnonDigitalMediaCounter().GetRemainingUsages() <= 0)
                {
                    ShowLoginRegisterDialog(StringResource.you_reached_your_daily_usage_limit, StringResource.to_get_started_youll_need_to_log_in_to_your_, () => { }, false);
                    return;
                }
                StartActivityForResult(new Intent(this, typeof(CameraBarcodeScannerActivity)), StampBarcodeRequestCode);
            };

            var arSpecialStamps = FindViewById<ButtonPrimary>(Resource.Id.btn_ar_special_stamps);
            arSpecialStamps.Text = StringResource.ar_special_stamps;
            // Needs both the journey setting and AR support on the device.
            arSpecialStamps.Visibility = PennyBlackManager.Instance.ArSpecialStampsJourney.IsActive && ArHelper.IsArSupported() ? ViewStates.Visible : ViewStates.Gone;
            arSpecialStamps.Click += (s, e) => TransitionHelper.StartActivity<ArImageActivity>(this, thisViewType, TransitionAnimationType.None);

            var counterfeitStamps = FindViewById<ButtonPrimary>(Resource.Id.btn_counterfeit_stamps);
            counterfeitStamps.Text = StringResource.counterfeit_stamp_scanner;
            counterfeitStamps.Visibility = PennyBlackManager.Instance.CounterfeitStampsJourneyGuest.IsActive ? ViewStates.Visible : ViewStates.Gone;
            // Opens with the FindLocation footer view rather than this page's own view type.
            counterfeitStamps.Click += (s, e) => TransitionHelper.StartActivity<CounterfeitStampScannerActivity>(this, FooterViewType.FindLocation, TransitionAnimationType.None);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            // JavaScript and DOM storage are turned on for the page; the loading dialog is shown
            // before the load and passed to the web view client.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new GenericLinkWebViewClient(this, loadingDialog));
            ShowLoadingDialog();
            webView.LoadUrl(UrlStringResource.ar_special_stamps);
        }

        /// <summary>
        /// A barcoded stamp's barcode becomes the stamp of the video screens; any other barcode is
        /// the wrong one.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == StampBarcodeRequestCode && resultCode == Result.Ok)
            {
                // A missing extra becomes an empty string, so the parser never gets null.
                var barcodeParser = PBBarcodeHelper.GetDataFromBarcode(data.GetStringExtra("BarcodeResultString") ?? string.Empty);
                // An unparsed barcode is rejected before the guest counter is touched, so a wrong
                // barcode uses no guest scan.
                if (barcodeParser == null)
                {
                    TooltipDialog.Show(this, StringResource.sorry_wrong_barcode, StringResource.im_sorry_looks_like_youve_scanned_the_wrong_barcode_);
                    return;
                }

                if (LoginTokenHelper.IsAnonymousUser)
                {
                    new SqlAnonDigitalMediaCounter().DecreaseUsageCounter();
                }
                // The parsed barcode is handed to the video screens through a static field, so it
                // must be set before the activity starts.
                PBBaseActivity.barcodeParser = barcodeParser;
                TransitionHelper.StartActivity<PB2AddVideoActivity>(this, thisViewType, TransitionAnimationType.None);
            }
        }
    }
}
