// Stand-in for the Android platform (AndroidX Core): AndroidX.Core.Widget, the compatibility helpers for text views.
// Text is not laid out on this device, so a text view's auto-size setting is kept and has no effect.

using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Android.Widget;

namespace AndroidX.Core.Widget
{
	[Register ("androidx/core/widget/TextViewCompat", DoNotGenerateAcw = true)]
	public sealed partial class TextViewCompat : Java.Lang.Object
	{
		public const int AutoSizeTextTypeUniform = 1;

		static readonly ConditionalWeakTable<TextView, object> autoSizeTypes = new ConditionalWeakTable<TextView, object> ();

		TextViewCompat ()
		{
		}

		public static void SetAutoSizeTextTypeWithDefaults (TextView textView, int autoSizeTextType)
		{
			if (textView == null)
				throw new ArgumentNullException (nameof (textView));
			autoSizeTypes.AddOrUpdate (textView, autoSizeTextType);
		}
	}
}
