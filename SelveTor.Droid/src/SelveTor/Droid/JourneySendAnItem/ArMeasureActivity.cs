/*
 * Hosts the AR parcel-sizing screen and hands all AR work to an ArMeasureImplementation. That
 * object is built only once camera access is confirmed, either in OnCreate or after a permission
 * reply or a return from the settings page. Lifecycle callbacks forward resume, pause and destroy
 * to it with null-conditional calls, because it may never have been built. When it raises
 * OnFormatSelected, the chosen package format is passed to the hybrid send-item screen and this
 * activity finishes. If camera access is refused, a dialog offers the app settings page or closes
 * the screen.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.Content;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.StateMachines.ArSizer;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Ar;
using SelveTor.Droid.ArImages.SceneForm.UX;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using System;
using static Library.SelveTor.Portable.SharedResources.StringResource;
using Activity = Android.App.Activity;
using Environment = Android.OS.Environment;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden, ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class ArMeasureActivity : BaseActivity, IArMeasure
    {
        /// <summary>
        /// Stays null until camera access is confirmed; every lifecycle method tolerates that.
        /// </summary>
        ArMeasureImplementation arMeasureTool;
      /// <summary>
      /// Separate request codes tell the runtime permission reply (200) apart from the return from
      /// the app settings page (300).
      /// </summary>
      private const int RequestCodeCameraPermission = 200;
      private const int RequestCodeCameraResult = 300;
        /// <summary>
        /// Returns null, so no view type is given for render tracking on this screen.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

         // The AR tool is built here only when this check passes; otherwise LoadArComponents
         // builds it later from the permission or settings callbacks.
         if (AreCameraPermissionsGranted())
         {
            arMeasureTool = new ArMeasureImplementation(this, new ParcelSizePagerAdapter(SupportFragmentManager, SendAnItemHelper.GetInitialPackageFormats()));
            arMeasureTool.OnFormatSelected += ArMeasureTool_OnFormatSelected;
            CreateComponents();
            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "AR Sizer - Entering Journey");
         }
      }

        protected override void OnResume()
        {
            base.OnResume();
            arMeasureTool?.SceneViewResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            arMeasureTool?.SceneViewPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            arMeasureTool?.SceneViewDestroy();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
         base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

         if(requestCode == RequestCodeCameraPermission)
         {
            // Only the first result is inspected; a null or empty array counts as denied and leads
            // to the settings alert.
            bool permissionsGranted = grantResults != null && grantResults.Length != 0 && grantResults[0] == Permission.Granted;
            if (permissionsGranted)
            {
               LoadArComponents();
            }
            else
            {
               ShowSettingsAlert();
            }
         }
      }

      protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
      {
         base.OnActivityResult(requestCode, resultCode, data);

         if (requestCode == RequestCodeCameraResult)
         {
            // The settings page returns no permission result of its own, so the camera permission
            // is read again directly.
            bool permissionsGranted = ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) == Permission.Granted;
            if (permissionsGranted)
            {
               LoadArComponents();
            }
            else
            {
               ShowSettingsAlert();
            }
         }
      }

      public override void OnBackPressed()
        {
         // Result.FirstUser marks a deliberate back-out to the caller, distinct from the Canceled
         // result the implementation sets when AR setup fails.
         SetResult(Result.FirstUser);
         base.OnBackPressed();
      }

        public void CreateComponents()
        {
            arMeasureTool?.CreateComponents();
        }

        private void ArMeasureTool_OnFormatSelected(object sender, ParcelPage e)
        {
            Intent intent = new Intent(this, typeof(SendItemHybridActivity));
            intent.PutExtra("tv_title", send_an_item);
            intent.PutExtra("footer_type_id", (int) FooterViewType.PreBooking);
            intent.PutExtra("parcel_format", e.PackageFormatIdentifier);
            TransitionHelper.StartActivity(this, intent, FooterViewType.None);
            // Finishing after starting the next screen keeps back navigation from returning to the
            // AR view.
            Finish();
        }

      private void ShowSettingsAlert()
      {
         var alert = AlertHelper.GetDialog(this, "Permissions needed", please_enable_camera_permission);
         AlertHelper.SetPositiveButton(alert, "Open Settings", () => GoToSettings());
         // Declining closes the activity, since the screen cannot work without the camera.
         AlertHelper.SetNegativeButton(alert, cancel, () => Finish());
         AlertHelper.Show(this, alert);

      }

      private void GoToSettings()
      {
         var intent = new Intent();
         intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
         intent.SetData(global::Android.Net.Uri.FromParts("package", PackageName, null));
         // Started for result with code 300 so OnActivityResult rechecks the permission when the
         // user comes back from settings.
         StartActivityForResult(intent, RequestCodeCameraResult);
      }

      private void LoadArComponents()
      {
         // Mirrors the setup in OnCreate, so a grant that arrives later yields the same screen.
         arMeasureTool = new ArMeasureImplementation(this, new ParcelSizePagerAdapter(SupportFragmentManager, SendAnItemHelper.GetInitialPackageFormats()));
         arMeasureTool.OnFormatSelected += ArMeasureTool_OnFormatSelected;
         CreateComponents();
      }
   }
}
