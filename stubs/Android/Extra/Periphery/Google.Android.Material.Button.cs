// Stand-in for the Android platform (Material Components binding): Google.Android.Material.Button. A Material button
// is a button with an icon, rounded corners and an outline; it keeps them.

using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.Button
{
	[Register ("com/google/android/material/button/MaterialButton", DoNotGenerateAcw = true)]
	public partial class MaterialButton : AppCompatButton
	{
		public const int IconGravityStart = 1;
		public const int IconGravityTextStart = 2;
		public const int IconGravityEnd = 3;
		public const int IconGravityTextEnd = 4;
		public const int IconGravityTop = 16;
		public const int IconGravityTextTop = 32;

		public MaterialButton (Context context)
			: base (context)
		{
		}

		public MaterialButton (Context context, IAttributeSet attrs)
			: base (context, attrs)
		{
		}

		public MaterialButton (Context context, IAttributeSet attrs, int defStyleAttr)
			: base (context, attrs, defStyleAttr)
		{
		}

		protected MaterialButton (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Drawable Icon { get; set; }

		public int IconGravity { get; set; } = IconGravityStart;

		public int IconSize { get; set; }

		public int IconPadding { get; set; }

		public ColorStateList IconTint { get; set; }

		public int CornerRadius { get; set; }

		public int StrokeWidth { get; set; }

		public ColorStateList StrokeColor { get; set; }

		public ColorStateList RippleColor { get; set; }
	}
}
