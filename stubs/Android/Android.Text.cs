// Stand-in for the Android platform (Mono.Android): the parts of Android.Text that text views need: the text change
// events and watchers, input types and filters, and the editable text of an EditText.

using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		ClassDatetime = 4,
		MaskClass = 15,
		TextVariationNormal = 0,
		TextVariationUri = 16,
		TextVariationEmailAddress = 32,
		TextVariationEmailSubject = 48,
		TextVariationShortMessage = 64,
		TextVariationLongMessage = 80,
		TextVariationPersonName = 96,
		TextVariationPostalAddress = 112,
		TextVariationPassword = 128,
		TextVariationVisiblePassword = 144,
		TextVariationWebEditText = 160,
		TextVariationFilter = 176,
		TextVariationPhonetic = 192,
		TextVariationWebEmailAddress = 208,
		TextVariationWebPassword = 224,
		NumberVariationPassword = 16,
		NumberFlagSigned = 4096,
		NumberFlagDecimal = 8192,
		TextFlagCapCharacters = 4096,
		TextFlagCapWords = 8192,
		TextFlagCapSentences = 16384,
		TextFlagAutoCorrect = 32768,
		TextFlagAutoComplete = 65536,
		TextFlagMultiLine = 131072,
		TextFlagImeMultiLine = 262144,
		TextFlagNoSuggestions = 524288,
		DatetimeVariationDate = 16,
		DatetimeVariationTime = 32,
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text, int start, int beforeCount, int afterCount)
		{
			Text = text;
			Start = start;
			BeforeCount = beforeCount;
			AfterCount = afterCount;
		}

		public IEnumerable<char> Text { get; }

		public int Start { get; }

		public int BeforeCount { get; }

		public int AfterCount { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs (IEditable editable) => Editable = editable;

		public IEditable Editable { get; }
	}

	[Register ("android/text/NoCopySpan", DoNotGenerateAcw = true)]
	public partial interface INoCopySpan : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register ("android/text/TextWatcher", DoNotGenerateAcw = true)]
	public partial interface ITextWatcher : INoCopySpan
	{
		void AfterTextChanged (IEditable s);

		void BeforeTextChanged (Java.Lang.ICharSequence s, int start, int count, int after);

		void OnTextChanged (Java.Lang.ICharSequence s, int start, int before, int count);
	}

	[Register ("android/text/Spanned", DoNotGenerateAcw = true)]
	public partial interface ISpanned : Java.Lang.ICharSequence
	{
	}

	[Register ("android/text/Spannable", DoNotGenerateAcw = true)]
	public partial interface ISpannable : ISpanned
	{
	}

	/// <summary>Text that can be changed in place.</summary>
	[Register ("android/text/Editable", DoNotGenerateAcw = true)]
	public partial interface IEditable : ISpannable
	{
		IEditable Append (Java.Lang.ICharSequence text);

		IEditable Append (char text);

		void Clear ();

		void ClearSpans ();

		IEditable Delete (int st, int en);

		IEditable Insert (int where, Java.Lang.ICharSequence text);

		IEditable Replace (int st, int en, Java.Lang.ICharSequence text);

		IInputFilter [] GetFilters ();

		void SetFilters (IInputFilter [] filters);
	}

	public static partial class IEditableExtensions
	{
		public static IEditable Append (this IEditable self, string text) => self.Append (new Java.Lang.String (text ?? string.Empty));

		public static IEditable Insert (this IEditable self, int where, string text) => self.Insert (where, new Java.Lang.String (text ?? string.Empty));

		public static IEditable Replace (this IEditable self, int st, int en, string text) => self.Replace (st, en, new Java.Lang.String (text ?? string.Empty));
	}

	/// <summary>Limits or changes what is typed into a text view.</summary>
	[Register ("android/text/InputFilter", DoNotGenerateAcw = true)]
	public partial interface IInputFilter : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
	}

	[Register ("android/text/TextUtils", DoNotGenerateAcw = true)]
	public partial class TextUtils : Java.Lang.Object
	{
		public static bool IsEmpty (string str) => string.IsNullOrEmpty (str);

		public static bool IsEmpty (Java.Lang.ICharSequence str) => str == null || str.Length () == 0;

		[Register ("android/text/TextUtils$TruncateAt", DoNotGenerateAcw = true)]
		public sealed partial class TruncateAt : Java.Lang.Enum
		{
			TruncateAt (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				=> Name = name;

			public string Name { get; }

			public override string ToString () => Name;

			public static TruncateAt Start { get; } = new TruncateAt ("START");

			public static TruncateAt Middle { get; } = new TruncateAt ("MIDDLE");

			public static TruncateAt End { get; } = new TruncateAt ("END");

			public static TruncateAt Marquee { get; } = new TruncateAt ("MARQUEE");
		}
	}
}

namespace Android.Text.Method
{
	/// <summary>How a text view handles cursor movement and touches on its text (links, passwords ...).</summary>
	[Register ("android/text/method/MovementMethod", DoNotGenerateAcw = true)]
	public partial interface IMovementMethod : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register ("android/text/method/TransformationMethod", DoNotGenerateAcw = true)]
	public partial interface ITransformationMethod : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register ("android/text/method/KeyListener", DoNotGenerateAcw = true)]
	public partial interface IKeyListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}
}
