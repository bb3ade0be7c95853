// Stand-in for the Android platform (Mono.Android): Android.Text.Method, how a text view moves through and shows its
// text.

using System;
using Android.Runtime;
using Java.Lang;

namespace Android.Text.Method
{
	[Register ("android/text/method/BaseMovementMethod", DoNotGenerateAcw = true)]
	public partial class BaseMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public BaseMovementMethod ()
		{
		}
	}

	[Register ("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
	public partial class ScrollingMovementMethod : BaseMovementMethod
	{
		public ScrollingMovementMethod ()
		{
		}
	}

	/// <summary>Moves through the links of a text; a tap on a ClickableSpan reaches its OnClick.</summary>
	[Register ("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
	public partial class LinkMovementMethod : ScrollingMovementMethod
	{
		static LinkMovementMethod instance;

		public LinkMovementMethod ()
		{
		}

		public static IMovementMethod Instance => instance ??= new LinkMovementMethod ();
	}

	/// <summary>Shows each character of the text as a dot, as password fields do.</summary>
	[Register ("android/text/method/PasswordTransformationMethod", DoNotGenerateAcw = true)]
	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public PasswordTransformationMethod ()
		{
		}

		public ICharSequence GetTransformationFormatted (ICharSequence source, Android.Views.View view)
		{
			if (source == null)
				return null;
			return new Java.Lang.String (new string ('\u2022', source.Length ()));
		}
	}
}
