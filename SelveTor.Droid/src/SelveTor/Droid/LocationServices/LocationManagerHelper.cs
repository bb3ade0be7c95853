/*
 * Starts and stops device location updates for an activity and reports the results through an
 * ILocationManager callback. StartLocation asks for fine-location permission;
 * StartLocationProviders then resets any earlier session, registers this object as listener on the
 * GPS and network providers, and starts a timer whose expiry delivers a null location. The cached
 * LocationManager and CustomTimer fields are shared state: StopLocation clears both, and
 * IsProvidersEnabled fills the manager as a side effect. When no provider can be used,
 * FailedTogetLocationWarning hands a title, message and intent to LocationDenied.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Interface;
using Application = Android.App.Application;

namespace SelveTor.Droid.LocationServices
{
    class LocationManagerHelper : Java.Lang.Object, ILocationListener
    {
        private readonly Activity activity;
        private readonly ILocationManager iLocationManager;
        private readonly PermissionRequestHelper permissionRequestHelper;

        private readonly DeviceGPSEnabled deviceGpsEnabled;
        public LocationManagerHelper(Activity activity, ILocationManager iLocationManager)
        {
            this.activity = activity;
            this.iLocationManager = iLocationManager;
            permissionRequestHelper = new PermissionRequestHelper(activity);
            deviceGpsEnabled = new DeviceGPSEnabled();
        }

        public void StartLocation(int permissionRequestInt)
        {
            #region check and ask permissions
            // Each array pairs a permission name with its formatted explanation string; providers
            // start only when RequestPermission returns true for this list and request code.
            var permissionSettings = new List<string[]>
            {
                new[] { Android.Manifest.Permission.AccessFineLocation, string.Format(StringResource.blank_permission_is_needed_for_blank, StringResource.location , StringResource.getting_your_current_location) }
            };

            if (permissionRequestHelper.RequestPermission(permissionRequestInt, permissionSettings))
            {
                StartLocationProviders();
            }
            #endregion
        }

        /// <summary>
        /// Returns false without the fine-location permission or a LocationManager service;
        /// otherwise true when GPS is present and enabled or the network provider is enabled. It
        /// also caches the manager in the field StartLocationProviders uses.
        /// </summary>
        public bool IsProvidersEnabled()
        {
            if (!PermissionRequestHelper.IsPermissionGranted(activity, Android.Manifest.Permission.AccessFineLocation))
            {
                return false;
            }

            if (activity.GetSystemService(Context.LocationService) is LocationManager manager)
            {
                locationManager = manager;
            }
            if (locationManager == null)
            {
                return false;
            }

            return deviceGpsEnabled.DoesDeviceHaveGpsAndIsItEnabled(activity) || locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
        }

        public void StartLocationProviders()
        {
            // Clears any earlier listener registration and timer so repeated calls never leave
            // duplicate updates or a second timer running; this also nulls the cached manager,
            // which is fetched again below.
            StopLocation();

            if (!PermissionRequestHelper.IsPermissionGranted(activity, Android.Manifest.Permission.AccessFineLocation))
            {
                return;
            }

            if (locationManager == null)
            {
                if (activity.GetSystemService(Context.LocationService) is LocationManager manager)
                {
                    locationManager = manager;
                }
            }
            if (locationManager == null)
            {
                return;
            }

            // Providers are requested only when this GPS check passes; if it fails, the network
            // provider is not tried and the failure warning is shown instead.
            if (deviceGpsEnabled.DoesDeviceHaveGpsAndIsItEnabled(activity))
            {
                var providerRequested = false;
                // The timer is built before the provider checks; if neither provider is enabled it
                // is never started, but StopLocation still clears it on the next call.
                customTimer = new CustomTimer(30000);
                if (locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    providerRequested = true;
                    locationManager?.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
                }
                if (locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
                {
                    providerRequested = true;
                    locationManager?.RequestLocationUpdates(LocationManager.NetworkProvider, 0, 0, this);
                }
                if (!providerRequested)
                {
                    FailedTogetLocationWarning();
                    return;
                }
                iLocationManager?.LocationStarted();
                // When the timer finishes, the listener is called with null, so LocationUpdated
                // receives null after any real fixes unless StopLocation stopped the timer first.
                customTimer.FinishedEvent += () => ((ILocationListener)this).OnLocationChanged(null);
                customTimer.StartTimer();
                return;
            }
            FailedTogetLocationWarning();
        }

        LocationManager locationManager;
        CustomTimer customTimer;
        public void StopLocation()
        {
            if (customTimer != null)
            {
                customTimer.StopTimer();
                customTimer = null;
            }
            if (locationManager != null)
            {
                locationManager?.RemoveUpdates(this);
                locationManager = null;
            }
        }

        public void FailedTogetLocationWarning()
        {
            TorvarelHelper.TrackError(activity.Application, TorvarelViewType.ServicesNearYou.ErrorCantFindLocation);

            // Item1 holds the title at index 0 and the message at index 1; Item2 is the intent
            // passed with them.
            var tuple = deviceGpsEnabled.LocationFailedReason(activity);
            string title = tuple.Item1[0];
            string message = tuple.Item1[1];
            Intent intent = tuple.Item2;
            iLocationManager?.LocationDenied(intent, title, message);
        }

        #region Registering Location Listener

        void ILocationListener.OnLocationChanged(Location location)
        {
            iLocationManager?.LocationUpdated(location);
        }

        /// <summary>
        /// Provider changes are ignored; a provider enabled later is used only after another
        /// StartLocationProviders call.
        /// </summary>
        void ILocationListener.OnProviderDisabled(string provider)
        {
            
        }

        void ILocationListener.OnProviderEnabled(string provider)
        {

        }

        void ILocationListener.OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {

        }
        #endregion
    }

}
