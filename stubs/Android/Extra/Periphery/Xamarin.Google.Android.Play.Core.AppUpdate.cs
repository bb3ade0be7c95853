// Stand-in for the Android platform (Play Core binding): Xamarin.Google.Android.Play.Core.AppUpdate. The store offers
// the version of the app set in AppUpdateManagerFactory.StoreVersionCode (the device's --store-version-code); an update
// is available while that is above the installed version code, else there is none. An update flow shows the store's
// prompt over the activity: Update (button1) or No thanks (button2), answered to the activity's OnActivityResult as OK
// or cancelled. An accepted flexible update downloads in a moment; CompleteUpdate, or an accepted immediate update,
// installs it. The app is not restarted after an install: the store has no newer version from then on.

using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Xamarin.Google.Android.Play.Core.Install.Model;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace Xamarin.Google.Android.Play.Core.AppUpdate
{
	/// <summary>Whether the store has an update of the app, and how its installation stands.</summary>
	[Register ("com/google/android/play/core/appupdate/AppUpdateInfo", DoNotGenerateAcw = true)]
	public partial class AppUpdateInfo : Java.Lang.Object
	{
		readonly int updateAvailability;
		readonly int installStatus;

		internal AppUpdateInfo (string packageName, int updateAvailability, int installStatus, int availableVersionCode)
		{
			PackageName = packageName;
			this.updateAvailability = updateAvailability;
			this.installStatus = installStatus;
			AvailableVersionCode = availableVersionCode;
		}

		public string PackageName { get; }

		public int AvailableVersionCode { get; }

		public int UpdateAvailability () => updateAvailability;

		public int InstallStatus () => installStatus;

		public bool IsUpdateTypeAllowed (int appUpdateType) => updateAvailability == Install.Model.UpdateAvailability.UpdateAvailable;
	}

	/// <summary>Checks for and installs updates of the app from the store.</summary>
	[Register ("com/google/android/play/core/appupdate/AppUpdateManager", DoNotGenerateAcw = true)]
	public partial interface IAppUpdateManager : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		Task AppUpdateInfo { get; }

		Task CompleteUpdate ();

		bool StartUpdateFlowForResult (AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode);
	}

	[Register ("com/google/android/play/core/appupdate/AppUpdateManagerFactory", DoNotGenerateAcw = true)]
	public partial class AppUpdateManagerFactory : Java.Lang.Object
	{
		AppUpdateManagerFactory ()
		{
		}

		/// <summary>The version code of the app that the store offers this device; null when it offers none.</summary>
		public static int? StoreVersionCode { get; set; }

		public static IAppUpdateManager Create (Context context)
			=> new StoreAppUpdateManager (context ?? throw new ArgumentNullException (nameof (context)));
	}

	/// <summary>The store's answer on this device. What it has installed or downloaded is the device's, for every manager.</summary>
	sealed class StoreAppUpdateManager : Java.Lang.Object, IAppUpdateManager
	{
		static readonly TimeSpan DownloadTime = TimeSpan.FromSeconds (1);
		static readonly object gate = new object ();
		static int installedVersionCode;
		static int downloadedVersionCode;
		static DateTime downloadDone;

		readonly string packageName;

		public StoreAppUpdateManager (Context context) => packageName = context.PackageName;

		public Task AppUpdateInfo {
			get {
				lock (gate) {
					var offered = AppUpdateManagerFactory.StoreVersionCode ?? 0;
					var installed = Math.Max (installedVersionCode, AppManifest.VersionCode);
					var installStatus = downloadedVersionCode == 0 ? InstallStatus.Unknown
						: DateTime.UtcNow < downloadDone ? InstallStatus.Downloading : InstallStatus.Downloaded;
					var availability = offered > installed ? UpdateAvailability.UpdateAvailable : UpdateAvailability.UpdateNotAvailable;
					return new CompletedTask (new AppUpdateInfo (packageName, availability, installStatus, offered));
				}
			}
		}

		/// <summary>Installs a downloaded update; without one there is nothing to install.</summary>
		public Task CompleteUpdate ()
		{
			lock (gate) {
				if (downloadedVersionCode != 0 && DateTime.UtcNow >= downloadDone) {
					installedVersionCode = downloadedVersionCode;
					downloadedVersionCode = 0;
				}
			}
			return new CompletedTask (null);
		}

		/// <summary>
		/// Shows the store's prompt for an update it offers (type 0 flexible, 1 immediate); answers false, showing
		/// nothing, when there is no update to offer.
		/// </summary>
		public bool StartUpdateFlowForResult (AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode)
		{
			if (appUpdateInfo == null || activity == null || appUpdateInfo.UpdateAvailability () != UpdateAvailability.UpdateAvailable)
				return false;
			var versionCode = appUpdateInfo.AvailableVersionCode;
			var prompt = new AlertDialog.Builder (activity)
				.SetTitle (appUpdateType == 1 ? "Update required" : "Update available")
				.SetMessage ("A new version of the app (version code " + versionCode + ") is in the store.")
				.SetCancelable (false)
				.SetPositiveButton ("Update", (s, e) => {
					lock (gate) {
						if (appUpdateType == 1)
							installedVersionCode = versionCode;
						else {
							downloadedVersionCode = versionCode;
							downloadDone = DateTime.UtcNow + DownloadTime;
						}
					}
					Answer (activity, requestCode, Result.Ok);
				})
				.SetNegativeButton ("No thanks", (s, e) => Answer (activity, requestCode, Result.Canceled))
				.Create ();
			prompt.Show ();
			return true;
		}

		static void Answer (Activity activity, int requestCode, Result result)
			=> UiLoop.Post (() => {
				if (!activity.IsDestroyed)
					activity.PerformActivityResult (requestCode, result, null, null);
			});
	}
}
