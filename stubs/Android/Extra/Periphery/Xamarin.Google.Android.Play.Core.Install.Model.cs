// Stand-in for the Android platform (Play Core binding): Xamarin.Google.Android.Play.Core.Install.Model, the values
// that describe an app update and its installation.

using System;
using Android.Runtime;

namespace Xamarin.Google.Android.Play.Core.Install.Model
{
	[Register ("com/google/android/play/core/install/model/UpdateAvailability", DoNotGenerateAcw = true)]
	public sealed partial class UpdateAvailability : Java.Lang.Object
	{
		public const int Unknown = 0;
		public const int UpdateNotAvailable = 1;
		public const int UpdateAvailable = 2;
		public const int DeveloperTriggeredUpdateInProgress = 3;

		UpdateAvailability ()
		{
		}
	}

	[Register ("com/google/android/play/core/install/model/InstallStatus", DoNotGenerateAcw = true)]
	public sealed partial class InstallStatus : Java.Lang.Object
	{
		public const int Unknown = 0;
		public const int Pending = 1;
		public const int Downloading = 2;
		public const int Installing = 3;
		public const int Installed = 4;
		public const int Failed = 5;
		public const int Canceled = 6;
		public const int Downloaded = 11;

		InstallStatus ()
		{
		}
	}
}
