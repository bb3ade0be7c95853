// Stand-in for the Android platform (ARCore binding): Google.AR.Core.Exceptions, why AR is not available.

using System;
using Android.Runtime;

namespace Google.AR.Core.Exceptions
{
	[Register ("com/google/ar/core/exceptions/UnavailableException", DoNotGenerateAcw = true)]
	public partial class UnavailableException : Java.Lang.Exception
	{
		public UnavailableException ()
		{
		}

		public UnavailableException (string message)
			: base (message)
		{
		}
	}

	/// <summary>ARCore is not installed on the device.</summary>
	[Register ("com/google/ar/core/exceptions/UnavailableArcoreNotInstalledException", DoNotGenerateAcw = true)]
	public partial class UnavailableArcoreNotInstalledException : UnavailableException
	{
		public UnavailableArcoreNotInstalledException ()
			: base ("ARCore is not installed")
		{
		}
	}

	/// <summary>The installed ARCore is older than the app needs.</summary>
	[Register ("com/google/ar/core/exceptions/UnavailableApkTooOldException", DoNotGenerateAcw = true)]
	public partial class UnavailableApkTooOldException : UnavailableException
	{
		public UnavailableApkTooOldException ()
			: base ("ARCore is too old")
		{
		}
	}
}
