// Stand-in for the Android platform (Mono.Android): the names of the platform's permissions (android.Manifest).

using System;
using Android.Runtime;

namespace Android
{
	[Register ("android/Manifest", DoNotGenerateAcw = true)]
	public sealed partial class Manifest : Java.Lang.Object
	{
		internal Manifest (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register ("android/Manifest$permission", DoNotGenerateAcw = true)]
		public sealed partial class Permission : Java.Lang.Object
		{
			internal Permission (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string Camera = "android.permission.CAMERA";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
