using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.CameraScanner.Droid.Interface;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Scans a barcode with the camera and hands its text back to the caller (extra
    /// "BarcodeResultString", Result.Ok). A device without a camera says so and returns with
    /// Result.Canceled.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CameraBarcodeScannerActivity : BaseActivity, ICameraScannerResult
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_camera_barcode_scanner);

            new CustomToolbar(this, StringResource.camera);

            FindViewById<TextviewPrimary>(Resource.Id.tv_hint).Text = StringResource.hold_the_camera_about_;

            if (!PackageManager.HasSystemFeature(PackageManager.FeatureCameraAny))
            {
                TooltipDialog.ShowOkDialog(this, null, StringResource.camera_hardware_is_missing, () =>
                {
                    SetResult(Result.Canceled);
                    Finish();
                });
            }
        }

        /// <summary>
        /// A barcode was read: it goes back to the caller.
        /// </summary>
        public void BarcodeResult(string barcode)
        {
            var data = new Intent();
            data.PutExtra("BarcodeResultString", barcode);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
