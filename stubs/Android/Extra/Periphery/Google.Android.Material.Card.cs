// Stand-in for the Android platform (Material Components binding): Google.Android.Material.Card, a card with a stroke
// and a checked state on top of CardView.

using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.CardView.Widget;

namespace Google.Android.Material.Card
{
	[Register ("com/google/android/material/card/MaterialCardView", DoNotGenerateAcw = true)]
	public partial class MaterialCardView : CardView
	{
		public MaterialCardView (Context context)
			: base (context)
		{
		}

		public MaterialCardView (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public MaterialCardView (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected MaterialCardView (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
