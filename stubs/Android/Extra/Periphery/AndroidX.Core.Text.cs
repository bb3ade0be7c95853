// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.Text. The app names the namespace but calls
// nothing of it.

using System;
using Android.Runtime;

namespace AndroidX.Core.Text
{
	[Register ("androidx/core/text/HtmlCompat", DoNotGenerateAcw = true)]
	public sealed partial class HtmlCompat : Java.Lang.Object
	{
		HtmlCompat ()
		{
		}
	}
}
