// Stand-in for the Android platform (Mono.Android): the parts of Android.Text that only the text spans use: the paint
// a span changes (TextPaint) and the alignments of a text layout.

using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Text
{
	/// <summary>The paint text is drawn with, with the colour links take.</summary>
	[Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
	public partial class TextPaint : Paint
	{
		public TextPaint ()
		{
		}

		public TextPaint (PaintFlags flags)
			: base (flags)
		{
		}

		/// <summary>The colour of links (ARGB).</summary>
		public int LinkColor { get; set; }
	}

	/// <summary>Text laid out in lines.</summary>
	[Register ("android/text/Layout", DoNotGenerateAcw = true)]
	public abstract partial class Layout : Java.Lang.Object
	{
		protected Layout (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>How the lines of a paragraph are aligned.</summary>
		[Register ("android/text/Layout$Alignment", DoNotGenerateAcw = true)]
		public sealed partial class Alignment : Java.Lang.Enum
		{
			readonly string name;

			Alignment (string name)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.name = name;
			}

			public override string ToString () => name;

			public static Alignment AlignNormal { get; } = new Alignment ("ALIGN_NORMAL");
			public static Alignment AlignOpposite { get; } = new Alignment ("ALIGN_OPPOSITE");
			public static Alignment AlignCenter { get; } = new Alignment ("ALIGN_CENTER");
		}
	}
}
