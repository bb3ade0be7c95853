/*
 * Opens directions by sending an ACTION_VIEW intent for a Google Maps url whose daddr parameter is
 * either a coordinate pair or an address string.
 */
using Android.App;
using Android.Content;
using Android.Net;
using SelveTor.Droid.HelperUI;
using System;
using System.Globalization;

namespace SelveTor.Droid.HelperGeneral
{
    class MapDirectionsHelper
    {
        public static void OpenMapDirections(Activity activity, double lat, double lng)
        {
            // Rounds to six decimal places, for example 51.50735123 to 51.507351.
            lat = Math.Round(lat, 6);
            lng = Math.Round(lng, 6);
            // ToString uses the invariant culture, so a locale with comma decimals gives the
            // same query string.
            var gmmIntentUri = Android.Net.Uri.Parse("http://maps.google.com/maps?daddr=" + lat.ToString(CultureInfo.InvariantCulture) + "," + lng.ToString(CultureInfo.InvariantCulture));
            TransitionHelper.StartActivity(activity, new Intent(Intent.ActionView, gmmIntentUri));
        }

        public static void OpenMapDirections(Activity activity, string address)
        {
            // The address is appended as given; no encoding is applied before parsing.
            var gmmIntentUri = Android.Net.Uri.Parse("http://maps.google.com/maps?daddr=" + address);
            TransitionHelper.StartActivity(activity, new Intent(Intent.ActionView, gmmIntentUri));
        }
    }
}
