// Stand-in for the Android platform (Mono.Android): Android.App.

using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : Context
	{
		public Application ()
		{
		}

		protected Application (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : Context
	{
		public Activity ()
		{
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
