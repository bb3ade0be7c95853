// Stand-in for the Android platform (Play Core binding): Xamarin.Google.Android.Play.Core.AppUpdate. The store has no
// newer version of the app: the update info says no update is available and nothing is being installed.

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

		internal AppUpdateInfo (string packageName, int updateAvailability, int installStatus)
		{
			PackageName = packageName;
			this.updateAvailability = updateAvailability;
			this.installStatus = installStatus;
		}

		public string PackageName { get; }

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

		public static IAppUpdateManager Create (Context context)
			=> new StoreAppUpdateManager (context ?? throw new ArgumentNullException (nameof (context)));
	}

	/// <summary>The store's answer on this device: no update.</summary>
	sealed class StoreAppUpdateManager : Java.Lang.Object, IAppUpdateManager
	{
		readonly string packageName;

		public StoreAppUpdateManager (Context context) => packageName = context.PackageName;

		public Task AppUpdateInfo => new CompletedTask (new AppUpdateInfo (packageName, UpdateAvailability.UpdateNotAvailable, InstallStatus.Unknown));

		/// <summary>There is no downloaded update to install.</summary>
		public Task CompleteUpdate () => new CompletedTask (null);

		/// <summary>A flow starts only for an update the store offers; none is offered here, so none starts.</summary>
		public bool StartUpdateFlowForResult (AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode) => false;
	}
}
