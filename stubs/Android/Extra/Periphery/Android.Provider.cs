// Stand-in for the Android platform (Mono.Android): Android.Provider, the names of the system settings and of the
// settings screens, and the camera app's picture request. The device's id (Settings.Secure.AndroidId) is one fixed
// value for this machine.

using System;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Runtime;

namespace Android.Provider
{
	[Register ("android/provider/Settings", DoNotGenerateAcw = true)]
	public sealed partial class Settings : Java.Lang.Object
	{
		Settings ()
		{
		}

		public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionBiometricEnroll = "android.settings.BIOMETRIC_ENROLL";
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
		public const string ActionSecuritySettings = "android.settings.SECURITY_SETTINGS";
		public const string ExtraAppPackage = "android.provider.extra.APP_PACKAGE";
		public const string ExtraBiometricAuthenticatorsAllowed = "android.provider.extra.BIOMETRIC_AUTHENTICATORS_ALLOWED";

		/// <summary>The secure system settings.</summary>
		[Register ("android/provider/Settings$Secure", DoNotGenerateAcw = true)]
		public sealed partial class Secure : Java.Lang.Object
		{
			Secure ()
			{
			}

			public const string AndroidId = "android_id";

			static readonly string androidId = DeviceId ();

			/// <summary>The setting's value; this device has only its id among these settings.</summary>
			public static string GetString (ContentResolver resolver, string name) => name == AndroidId ? androidId : null;

			/// <summary>16 hex digits, the same on every run on this machine, as a device's id is.</summary>
			static string DeviceId ()
			{
				var hash = SHA256.HashData (Encoding.UTF8.GetBytes (Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString (hash, 0, 8).ToLowerInvariant ();
			}
		}
	}

	/// <summary>The media store's names: the camera app's picture request and the address it writes the picture to.</summary>
	[Register ("android/provider/MediaStore", DoNotGenerateAcw = true)]
	public sealed partial class MediaStore : Java.Lang.Object
	{
		MediaStore ()
		{
		}

		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";
	}
}
