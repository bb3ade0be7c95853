// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.App, the compatibility helpers for activities'
// permission requests.

using System;
using Android.Runtime;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/ActivityCompat", DoNotGenerateAcw = true)]
	public partial class ActivityCompat : Java.Lang.Object
	{
		protected ActivityCompat ()
		{
		}

		/// <summary>Asks for the permissions; the answer reaches the activity's OnRequestPermissionsResult.</summary>
		public static void RequestPermissions (global::Android.App.Activity activity, string [] permissions, int requestCode)
		{
			if (activity == null)
				throw new ArgumentNullException (nameof (activity));
			activity.RequestPermissions (permissions, requestCode);
		}

		public static bool ShouldShowRequestPermissionRationale (global::Android.App.Activity activity, string permission)
			=> (activity ?? throw new ArgumentNullException (nameof (activity))).ShouldShowRequestPermissionRationale (permission);
	}
}
