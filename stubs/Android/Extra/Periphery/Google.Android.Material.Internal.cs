// Stand-in for the Android platform (Material Components binding): Google.Android.Material.Internal, the image button
// Material uses for checkable icons.

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.Internal
{
	[Register ("com/google/android/material/internal/CheckableImageButton", DoNotGenerateAcw = true)]
	public partial class CheckableImageButton : AppCompatImageButton
	{
		public CheckableImageButton (Context context)
			: base (context)
		{
		}

		public CheckableImageButton (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public CheckableImageButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}
	}
}
