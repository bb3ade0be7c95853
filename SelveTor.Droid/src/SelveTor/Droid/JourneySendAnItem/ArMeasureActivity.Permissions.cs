using Android;
using Android.Content.PM;
using AndroidX.Core.Content;

namespace SelveTor.Droid.JourneySendAnItem
{
    public partial class ArMeasureActivity
    {
        /// <summary>
        /// True when the camera may be used. Otherwise the user is asked, and the answer comes to
        /// OnRequestPermissionsResult.
        /// </summary>
        private bool AreCameraPermissionsGranted()
        {
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) == Permission.Granted)
            {
                return true;
            }

            RequestPermissions(new[] { Manifest.Permission.Camera }, RequestCodeCameraPermission);
            return false;
        }
    }
}
