// Stand-in for the Android platform (Mono.Android): Android.Locations. The device has GPS and network location, both
// switched off unless whoever plays the device turns location on (LocationManager.DeviceLocationEnabled) and gives it a
// position (LocationManager.DeviceLocation); listeners then hear that position on the UI loop.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
	public enum Availability
	{
		OutOfService = 0,
		TemporarilyUnavailable = 1,
		Available = 2,
	}

	/// <summary>Hears of new positions and of providers switched on or off.</summary>
	[Register ("android/location/LocationListener", DoNotGenerateAcw = true)]
	public partial interface ILocationListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnLocationChanged (Location location);

		void OnProviderDisabled (string provider);

		void OnProviderEnabled (string provider);

		void OnStatusChanged (string provider, [GeneratedEnum] Availability status, Bundle extras);
	}

	/// <summary>A position on the earth, as a provider found it.</summary>
	[Register ("android/location/Location", DoNotGenerateAcw = true)]
	public partial class Location : Java.Lang.Object
	{
		public Location (string provider) => Provider = provider;

		public Location (Location l)
		{
			if (l == null)
				return;
			Provider = l.Provider;
			Latitude = l.Latitude;
			Longitude = l.Longitude;
			Accuracy = l.Accuracy;
			Time = l.Time;
		}

		public string Provider { get; set; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public float Accuracy { get; set; }

		/// <summary>When the position was found, in milliseconds since 1970 (UTC).</summary>
		public long Time { get; set; }

		/// <summary>The distance to the other position in metres, on a sphere of the earth's mean radius.</summary>
		public float DistanceTo (Location dest)
		{
			const double radius = 6371008.8;
			double lat1 = Latitude * Math.PI / 180, lat2 = dest.Latitude * Math.PI / 180;
			double dLat = lat2 - lat1, dLng = (dest.Longitude - Longitude) * Math.PI / 180;
			double a = Math.Sin (dLat / 2) * Math.Sin (dLat / 2) + Math.Cos (lat1) * Math.Cos (lat2) * Math.Sin (dLng / 2) * Math.Sin (dLng / 2);
			return (float) (2 * radius * Math.Asin (Math.Min (1, Math.Sqrt (a))));
		}

		public override string ToString () => "Location[" + Provider + " " + Latitude.ToString (System.Globalization.CultureInfo.InvariantCulture) + "," + Longitude.ToString (System.Globalization.CultureInfo.InvariantCulture) + " acc=" + Accuracy + "]";
	}

	/// <summary>The device's location providers and the listeners waiting for positions from them.</summary>
	[Register ("android/location/LocationManager", DoNotGenerateAcw = true)]
	public partial class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";
		public const string PassiveProvider = "passive";

		static readonly object gate = new object ();
		static readonly List<(string Provider, ILocationListener Listener)> listeners = new List<(string, ILocationListener)> ();
		static bool deviceLocationEnabled;
		static Location deviceLocation;

		internal LocationManager ()
		{
		}

		protected LocationManager (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>Context.GetSystemService(LocationService) answers with a LocationManager.</summary>
		[ModuleInitializer]
		internal static void RegisterService ()
			=> Android.Content.Context.SystemServiceFactories [Android.Content.Context.LocationService] = context => new LocationManager ();

		/// <summary>The device's setting: whether location is switched on. Off unless set; listeners hear of each change.</summary>
		public static bool DeviceLocationEnabled {
			get {
				lock (gate)
					return deviceLocationEnabled;
			}
			set {
				List<(string Provider, ILocationListener Listener)> targets;
				lock (gate) {
					if (deviceLocationEnabled == value)
						return;
					deviceLocationEnabled = value;
					targets = listeners.ToList ();
				}
				foreach (var (provider, listener) in targets) {
					if (value)
						listener.OnProviderEnabled (provider);
					else
						listener.OnProviderDisabled (provider);
				}
				if (value)
					Deliver (targets);
			}
		}

		/// <summary>The device's position, or null while it has none; while location is on, listeners hear each new one.</summary>
		public static Location DeviceLocation {
			get {
				lock (gate)
					return deviceLocation;
			}
			set {
				List<(string Provider, ILocationListener Listener)> targets;
				lock (gate) {
					deviceLocation = value;
					targets = listeners.ToList ();
				}
				Deliver (targets);
			}
		}

		/// <summary>Posts the device's position, from each listener's provider, to the listeners while location is on.</summary>
		static void Deliver (List<(string Provider, ILocationListener Listener)> targets)
		{
			foreach (var (provider, listener) in targets) {
				UiLoop.Post (() => {
					Location fix;
					lock (gate) {
						if (!deviceLocationEnabled || deviceLocation == null || !listeners.Contains ((provider, listener)))
							return;
						fix = new Location (deviceLocation) { Provider = provider, Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds () };
					}
					listener.OnLocationChanged (fix);
				});
			}
		}

		public IList<string> AllProviders => new List<string> { PassiveProvider, GpsProvider, NetworkProvider };

		public bool IsLocationEnabled => DeviceLocationEnabled;

		public bool IsProviderEnabled (string provider)
		{
			if (provider == null)
				throw new Java.Lang.IllegalArgumentException ("provider doesn't exist: null");
			return DeviceLocationEnabled && AllProviders.Contains (provider);
		}

		public void RequestLocationUpdates (string provider, long minTimeMs, float minDistanceM, ILocationListener listener)
		{
			if (provider == null || !AllProviders.Contains (provider))
				throw new Java.Lang.IllegalArgumentException ("provider doesn't exist: " + provider);
			if (listener == null)
				throw new Java.Lang.IllegalArgumentException ("invalid null listener");
			lock (gate) {
				if (!listeners.Contains ((provider, listener)))
					listeners.Add ((provider, listener));
			}
			Deliver (new List<(string, ILocationListener)> { (provider, listener) });
		}

		public void RemoveUpdates (ILocationListener listener)
		{
			lock (gate)
				listeners.RemoveAll (l => l.Listener == listener);
		}
	}
}
