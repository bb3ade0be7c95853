// Stand-in for the Android platform (Material Components binding): Google.Android.Material.FloatingActionButton, a
// round image button that floats over the screen.

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.FloatingActionButton
{
	[Register ("com/google/android/material/floatingactionbutton/FloatingActionButton", DoNotGenerateAcw = true)]
	public partial class FloatingActionButton : ImageButton
	{
		public FloatingActionButton (Context context)
			: base (context)
		{
		}

		public FloatingActionButton (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public FloatingActionButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected FloatingActionButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
