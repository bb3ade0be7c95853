// Stand-in for the Android platform (Material Components binding): Google.Android.Material.ProgressIndicator, a round
// progress indicator; it is a progress bar.

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.ProgressIndicator
{
	[Register ("com/google/android/material/progressindicator/CircularProgressIndicator", DoNotGenerateAcw = true)]
	public partial class CircularProgressIndicator : ProgressBar
	{
		public CircularProgressIndicator (Context context)
			: base (context)
		{
		}

		public CircularProgressIndicator (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public CircularProgressIndicator (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected CircularProgressIndicator (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
