// Stand-in for the Android platform (Google Play services binding): Android.Gms.Common.Apis, the failures of Play
// services calls.

using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Common.Apis
{
	/// <summary>A Play services call failed with a status code.</summary>
	[Register ("com/google/android/gms/common/api/ApiException", DoNotGenerateAcw = true)]
	public partial class ApiException : Java.Lang.Exception
	{
		public ApiException (int statusCode, string statusMessage)
			: base (statusCode + ": " + statusMessage)
		{
			StatusCode = statusCode;
		}

		public int StatusCode { get; }
	}

	/// <summary>A failure the user can resolve through the screen of the resolution intent.</summary>
	[Register ("com/google/android/gms/common/api/ResolvableApiException", DoNotGenerateAcw = true)]
	public partial class ResolvableApiException : ApiException
	{
		readonly Intent resolution;

		public ResolvableApiException (int statusCode, string statusMessage, Intent resolution)
			: base (statusCode, statusMessage)
		{
			this.resolution = resolution;
		}

		/// <summary>Starts the resolution's screen; its result reaches the activity's OnActivityResult with the request code.</summary>
		public void StartResolutionForResult (Activity activity, int requestCode)
		{
			if (activity == null)
				throw new ArgumentNullException (nameof (activity));
			activity.StartActivityForResult (resolution, requestCode);
		}
	}
}
