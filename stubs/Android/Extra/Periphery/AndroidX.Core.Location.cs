// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.Location, the compatibility helpers for location.

using System;
using Android.Locations;
using Android.Runtime;

namespace AndroidX.Core.Location
{
	[Register ("androidx/core/location/LocationManagerCompat", DoNotGenerateAcw = true)]
	public sealed partial class LocationManagerCompat : Java.Lang.Object
	{
		LocationManagerCompat ()
		{
		}

		/// <summary>Whether location is switched on in the device's settings.</summary>
		public static bool IsLocationEnabled (LocationManager locationManager)
			=> (locationManager ?? throw new ArgumentNullException (nameof (locationManager))).IsLocationEnabled;
	}
}
