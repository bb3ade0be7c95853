// Stand-in for the Android platform (Mono.Android): Android.Content.PM. The package manager knows one package, the
// app (name and version from its AndroidManifest.xml beside the running program, else version 1.0.0), and the
// permissions the device has granted it.

using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		User = 2,
		Behind = 3,
		Sensor = 4,
		Nosensor = 5,
		SensorLandscape = 6,
		SensorPortrait = 7,
		ReverseLandscape = 8,
		ReversePortrait = 9,
		FullSensor = 10,
		UserLandscape = 11,
		UserPortrait = 12,
		FullUser = 13,
		Locked = 14,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	[Flags]
	public enum ConfigChanges
	{
		Mcc = 1,
		Mnc = 2,
		Locale = 4,
		Touchscreen = 8,
		Keyboard = 16,
		KeyboardHidden = 32,
		Navigation = 64,
		Orientation = 128,
		ScreenLayout = 256,
		UiMode = 512,
		ScreenSize = 1024,
		SmallestScreenSize = 2048,
		Density = 4096,
		LayoutDirection = 8192,
		FontScale = 1073741824,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
		Receivers = 2,
		Services = 4,
		Providers = 8,
		Instrumentation = 16,
		Signatures = 64,
		MetaData = 128,
		GidS = 256,
		Permissions = 4096,
		Configurations = 16384,
		SigningCertificates = 134217728,
	}

	[Register ("android/content/pm/PackageItemInfo", DoNotGenerateAcw = true)]
	public partial class PackageItemInfo : Java.Lang.Object
	{
		public string Name { get; set; }

		public string PackageName { get; set; }
	}

	[Register ("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
	public partial class ApplicationInfo : PackageItemInfo
	{
		public string DataDir { get; set; }

		public int TargetSdkVersion { get; set; } = 34;

		public int MinSdkVersion { get; set; } = 23;
	}

	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public partial class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }

		public string VersionName { get; set; }

		[Obsolete ("deprecated")]
		public int VersionCode { get; set; }

		public long LongVersionCode { get; set; }

		public long FirstInstallTime { get; set; }

		public long LastUpdateTime { get; set; }

		public ApplicationInfo ApplicationInfo { get; set; }
	}

	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public abstract partial class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new DevicePackageManager ();

		static readonly HashSet<string> granted = new HashSet<string> (StringComparer.Ordinal);

		protected PackageManager ()
		{
		}

		protected PackageManager (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal static bool IsGranted (string permission)
		{
			lock (granted)
				return permission != null && granted.Contains (permission);
		}

		internal static void SetGranted (string permission, bool value)
		{
			lock (granted) {
				if (value)
					granted.Add (permission);
				else
					granted.Remove (permission);
			}
		}

		/// <summary>The app's own package; any other name is not installed on this device.</summary>
		public virtual PackageInfo GetPackageInfo (string packageName, global::Android.Content.PM.PackageInfoFlags flags)
		{
			if (packageName != AppManifest.PackageName)
				throw new NameNotFoundException (packageName);
			var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
			return new PackageInfo {
				PackageName = packageName,
				VersionName = AppManifest.VersionName,
#pragma warning disable CS0618
				VersionCode = AppManifest.VersionCode,
#pragma warning restore CS0618
				LongVersionCode = AppManifest.VersionCode,
				FirstInstallTime = now,
				LastUpdateTime = now,
				ApplicationInfo = new ApplicationInfo { PackageName = packageName, DataDir = Res.DeviceFolders.DataDirectory },
			};
		}

		public PackageInfo GetPackageInfo (string packageName, int flags) => GetPackageInfo (packageName, (global::Android.Content.PM.PackageInfoFlags) flags);

		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) => GetPackageInfo (packageName, (global::Android.Content.PM.PackageInfoFlags) (flags?.Value ?? 0));

		public virtual ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags) => GetPackageInfo (packageName, flags).ApplicationInfo;

		public virtual Permission CheckPermission (string permName, string packageName) => IsGranted (permName) ? Permission.Granted : Permission.Denied;

		/// <summary>
		/// This device has a camera, whose scanner reads what the device's scan command shows it; it has no GPS, NFC
		/// or fingerprint reader.
		/// </summary>
		public virtual bool HasSystemFeature (string name) => name == FeatureCamera || name == FeatureCameraAny;

		public virtual Intent GetLaunchIntentForPackage (string packageName) => null;

		public virtual IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags) => new List<ResolveInfo> ();

		public IList<ResolveInfo> QueryIntentActivities (Intent intent, int flags) => new List<ResolveInfo> ();

		public virtual ResolveInfo ResolveActivity (Intent intent, int flags) => null;

		public const string FeatureCamera = "android.hardware.camera";
		public const string FeatureCameraAny = "android.hardware.camera.any";
		public const string FeatureCameraAr = "android.hardware.camera.ar";
		public const string FeatureFingerprint = "android.hardware.fingerprint";
		public const string FeatureLocationGps = "android.hardware.location.gps";
		public const string FeatureNfc = "android.hardware.nfc";
		public const string FeatureTelephony = "android.hardware.telephony";

		[Register ("android/content/pm/PackageManager$PackageInfoFlags", DoNotGenerateAcw = true)]
		public sealed partial class PackageInfoFlags : Java.Lang.Object
		{
			PackageInfoFlags (long value) => Value = value;

			public long Value { get; }

			public static PackageInfoFlags Of (long value) => new PackageInfoFlags (value);
		}

		[Register ("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
		public partial class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException ()
			{
			}

			public NameNotFoundException (string name)
				: base (name)
			{
			}
		}

		sealed class DevicePackageManager : PackageManager
		{
		}
	}

	[Register ("android/content/pm/ResolveInfo", DoNotGenerateAcw = true)]
	public partial class ResolveInfo : Java.Lang.Object
	{
	}
}
