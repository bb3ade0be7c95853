/*
 * Checks whether the device has a GPS provider and location turned on, and explains why location
 * is unavailable. LocationFailedReason tests the causes in a fixed order: no GPS hardware, then
 * location switched off, then neither fine nor coarse permission granted. It returns two message
 * strings and an intent that opens the settings screen able to fix the first cause found. The
 * intent is null when settings cannot help.
 */
using Android.App;
using System;
using Android.Locations;
using Android.Content;
using Android;
using Android.Net;
using static Android.Provider.Settings;
using AndroidX.Core.Location;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.HelperGeneral
{
    class DeviceGPSEnabled
    {
        public bool DoesDeviceHaveGpsAndIsItEnabled(Activity activity)
        {
            return DoesDeviceHaveGPS(activity) && IsGPSEnabled(activity);
        }

        private bool DoesDeviceHaveGPS(Activity activity)
        {
            var locationManager = activity.GetSystemService(Context.LocationService) as LocationManager;
            var gpsProviders = locationManager?.AllProviders;
            // AllProviders lists providers whether they are enabled or not, so this only tests
            // that a GPS provider exists.
            return gpsProviders == null ? false : gpsProviders!.Contains(LocationManager.GpsProvider);
        }

        private bool IsGPSEnabled(Activity activity)
        {
            var locationManager = activity.GetSystemService(Context.LocationService) as LocationManager;
            // This is the device-wide location switch, not the state of the GPS provider alone.
            bool isLocationEnabled = LocationManagerCompat.IsLocationEnabled(locationManager!);
            return isLocationEnabled;
        }

        public System.Tuple<string[], Intent?> LocationFailedReason(Activity activity)
        {
            if (!DoesDeviceHaveGPS(activity))
            {
                return new System.Tuple<string[], Intent?>(new string[] { StringResource.no_gps_hardware, StringResource.can_not_get_location_with_a_device_ }, null);
            }
            else if (!IsGPSEnabled(activity))
            {
                var messages = new string[] { StringResource.gps_is_turned_off, StringResource.please_enable_gps };
                var intent = new Intent();
                intent.SetAction(ActionLocationSourceSettings);
                return new System.Tuple<string[], Intent?>(messages, intent);
            }
            else if (!PermissionRequestHelper.IsPermissionGranted(activity, Manifest.Permission.AccessFineLocation)
                && !PermissionRequestHelper.IsPermissionGranted(activity, Manifest.Permission.AccessCoarseLocation))
            {
                var messages = new string[] { StringResource.permissions_denied, StringResource.please_enable_location_permission };
                var appSettingsIntent = new Intent();
                appSettingsIntent.SetAction(ActionApplicationDetailsSettings);
                // A "package" URI for this app opens the app's own details page in system
                // settings.
                var appUri = Android.Net.Uri.FromParts("package", activity.PackageName, null);
                appSettingsIntent.SetData(appUri);
                return new System.Tuple<string[], Intent?>(messages, appSettingsIntent);
            }
            // Reached when all three checks pass; the title message is empty.
            return new System.Tuple<string[], Intent?>(new string[] { string.Empty, StringResource.sorry_we_cant_determine_ }, null);
        }
    }
}
