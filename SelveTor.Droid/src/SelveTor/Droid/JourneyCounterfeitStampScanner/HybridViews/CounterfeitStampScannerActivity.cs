using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils.Barcode;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.JourneyCounterfeitStampScanner.HybridViews
{
    /// <summary>
    /// Checks whether a stamp is genuine: its barcode is scanned and validated. A link leads to
    /// help about stamp fraud. Printed postage is told apart from a stamp without asking, and a
    /// guest has a number of checks before being asked to log in.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class CounterfeitStampScannerActivity : BaseActivity,
        INetworkAndHttpClient<StampValidateResponseApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        /// <summary>
        /// Request code that marks this screen's scan in OnActivityResult; the stamps page uses
        /// 126, so the two results never mix.
        /// </summary>
        private const int StampBarcodeRequestCode = 125;

        private StampValidateConnectionManager stampValidateConnectionManager;
        private TextviewPrimary result;
        /// <summary>
        /// Kept because the validate Success callback gets only the model, and the scanned barcode
        /// is shown as the detail.
        /// </summary>
        private string scannedBarcode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_counterfeit_stamp_scanner);

            new CustomToolbar(this, StringResource.counterfeit_stamp_scanner);
            footer = new Footer(this, thisViewType);

            // The guest flag is read once here, so logging in or out later does not change how
            // this manager was built.
            stampValidateConnectionManager = new StampValidateConnectionManager(this, LoginTokenHelper.IsAnonymousUser);

            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.start_by_scanning_your_;
            result = FindViewById<TextviewPrimary>(Resource.Id.tv_result);

            var scan = FindViewById<ButtonPrimary>(Resource.Id.btn_scan);
            scan.Text = StringResource.scan_a_barcode;
            scan.Click += (s, e) =>
            {
                // A guest with no checks left is stopped before the camera opens; "<= 0" also
                // stops a count that has gone below zero.
                if (LoginTokenHelper.IsAnonymousUser && new SqlAnonStampValidateCounter().GetRemainingUsages() <= 0)
                {
                    ShowLoginRegisterDialog(StringResource.you_reached_your_daily_usage_limit, StringResource.to_get_started_youll_need_to_log_in_to_your_, () => { }, false);
                    return;
                }
                // The scan comes back to OnActivityResult under StampBarcodeRequestCode.
                StartActivityForResult(new Intent(this, typeof(CameraBarcodeScannerActivity)), StampBarcodeRequestCode);
            };

            var help = FindViewById<TextviewPrimary>(Resource.Id.tv_help);
            help.Text = StringResource.help;
            help.Click += (s, e) => LinkHelper.OpenUrl(this, UrlStringResource.stamp_fraud_help);
        }

        /// <summary>
        /// An override of a void method, so it cannot return a Task; the awaited request finishes
        /// after the framework call has returned.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A cancelled scan, or a result for another request code, does nothing here.
            if (requestCode == StampBarcodeRequestCode && resultCode == Result.Ok)
            {
                scannedBarcode = data.GetStringExtra("BarcodeResultString");
                result.Text = scannedBarcode;

                // A non-null result means printed postage; it is answered on the device, with no
                // request and no guest check used.
                var printedPostage = BarcodeHelper.GetDataFrom2DBarcode(scannedBarcode);
                if (printedPostage != null)
                {
                    ShowResult(StampValidateResult.PrintedStamp, printedPostage.ProductDetails.Name);
                    return;
                }

                // The guest's check is used before the request, so it counts whether or not the
                // request succeeds.
                if (LoginTokenHelper.IsAnonymousUser)
                {
                    new SqlAnonStampValidateCounter().DecreaseUsageCounter();
                }
                // The answer comes back through Success or FailedNetwork below.
                await stampValidateConnectionManager.StartRequestStampValidate(scannedBarcode, true);
            }
        }

        /// <summary>
        /// What the stamp was found to be, on the screen and in a dialog with the detail given.
        /// </summary>
        private void ShowResult(StampValidateResult stampValidateResult, string detail)
        {
            // Any result not listed, including InvalidStampFormat and Unknown, gets the invalid
            // title.
            var title = stampValidateResult switch
            {
                StampValidateResult.GenuineStamp => StringResource.this_stamp_is_genuine,
                StampValidateResult.CounterfeitStamp => StringResource.this_stamp_may_be_counterfeit,
                StampValidateResult.PrintedStamp => StringResource.this_barcode_is_printed_postage_not_a_stamp,
                _ => StringResource.invalid
            };
            // For these two results the detail is replaced by a fixed message, so a null detail is
            // fine there.
            var message = stampValidateResult == StampValidateResult.InvalidStampFormat || stampValidateResult == StampValidateResult.Unknown
                ? StringResource.sorry_we_dont_recognise_that_barcode_please_ensure_you_
                : detail;
            result.Text = title;
            TooltipDialog.Show(this, title, message);
        }

        void INetworkAndHttpClient<StampValidateResponseApiModel>.Success(StampValidateResponseApiModel model)
        {
            // Marshalled to the UI thread because ShowResult changes views; the detail shown is
            // the scanned barcode itself.
            RunOnUiThread(() => ShowResult(model.Result, scannedBarcode));
        }

        /// <summary>
        /// The stamp errors (codes 1733 to 1735) carry no message: the barcode is not recognised.
        /// Other failures show their own message.
        /// </summary>
        void INetworkAndHttpClient<StampValidateResponseApiModel>.FailedNetwork(NetworkError model)
        {
            RunOnUiThread(() =>
            {
                // A null model counts as an empty message, so it also shows the
                // unrecognised-barcode result.
                if (string.IsNullOrEmpty(model?.Message))
                {
                    ShowResult(StampValidateResult.InvalidStampFormat, null);
                }
                else
                {
                    // A missing title falls back to the generic one; the message is known not to
                    // be empty here.
                    TooltipDialog.Show(this, model.Title ?? StringResource.oops, model.Message);
                }
            });
        }

        /// <summary>
        /// A guest's check runs once its token has been renewed.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model)
        {
            stampValidateConnectionManager.RefreshToken_Success(model);
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model)
        {
            stampValidateConnectionManager.RefreshToken_Failed();
        }
    }
}
