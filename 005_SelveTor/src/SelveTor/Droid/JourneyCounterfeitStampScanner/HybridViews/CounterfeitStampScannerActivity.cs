using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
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
    /// help about stamp fraud.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class CounterfeitStampScannerActivity : BaseActivity,
        INetworkAndHttpClient<StampValidateResponseApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        private const int StampBarcodeRequestCode = 125;

        private StampValidateConnectionManager stampValidateConnectionManager;
        private TextviewPrimary result;
        private string scannedBarcode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_counterfeit_stamp_scanner);

            new CustomToolbar(this, StringResource.counterfeit_stamp_scanner);
            footer = new Footer(this, thisViewType);

            stampValidateConnectionManager = new StampValidateConnectionManager(this, LoginTokenHelper.IsAnonymousUser);

            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.start_by_scanning_your_;
            result = FindViewById<TextviewPrimary>(Resource.Id.tv_result);

            var scan = FindViewById<ButtonPrimary>(Resource.Id.btn_scan);
            scan.Text = StringResource.scan_a_barcode;
            scan.Click += (s, e) => StartActivityForResult(new Intent(this, typeof(CameraBarcodeScannerActivity)), StampBarcodeRequestCode);

            var help = FindViewById<TextviewPrimary>(Resource.Id.tv_help);
            help.Text = StringResource.help;
            help.Click += (s, e) => LinkHelper.OpenUrl(this, UrlStringResource.stamp_fraud_help);
        }

        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == StampBarcodeRequestCode && resultCode == Result.Ok)
            {
                scannedBarcode = data.GetStringExtra("BarcodeResultString");
                result.Text = scannedBarcode;
                await stampValidateConnectionManager.StartRequestStampValidate(scannedBarcode, true);
            }
        }

        void INetworkAndHttpClient<StampValidateResponseApiModel>.Success(StampValidateResponseApiModel model)
        {
            RunOnUiThread(() => TooltipDialog.Show(this, StringResource.counterfeit_stamp_scanner, scannedBarcode));
        }

        void INetworkAndHttpClient<StampValidateResponseApiModel>.FailedNetwork(NetworkError model)
        {
            RunOnUiThread(() => TooltipDialog.Show(this, model?.Title ?? StringResource.invalid, model?.Message ?? StringResource.sorry_we_dont_recognise_that_barcode_please_ensure_you_));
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
