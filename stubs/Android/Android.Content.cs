// Stand-in for the Android platform (Mono.Android): Android.Content.

using System;
using Android.Runtime;

namespace Android.Content
{
	/// <summary>The app's environment; Application and Activity are contexts.</summary>
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object
	{
		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
