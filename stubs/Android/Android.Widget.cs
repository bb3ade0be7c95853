// Stand-in for the Android platform (Mono.Android): Android.Widget.

using System;
using Android.Runtime;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : Android.Views.View
	{
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public partial class EditText : TextView
	{
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
