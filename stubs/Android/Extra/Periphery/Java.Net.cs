// Stand-in for the Android platform (Mono.Android): Java.Net, the networking classes of the Java libraries.

using System;
using Android.Runtime;

namespace Java.Net
{
	/// <summary>A web address; the app names the namespace but takes nothing from it.</summary>
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public sealed partial class URL : Java.Lang.Object
	{
		internal URL (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
