// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.Graphics.Drawable, the compatibility helpers for
// drawables.

using System;
using Android.Runtime;

namespace AndroidX.Core.Graphics.Drawable
{
	[Register ("androidx/core/graphics/drawable/DrawableCompat", DoNotGenerateAcw = true)]
	public sealed partial class DrawableCompat : Java.Lang.Object
	{
		DrawableCompat ()
		{
		}

		public static void SetTint (global::Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.SetTint (tint);
	}
}
