// Stand-in for the Android platform (Mono.Android): Android.Text.Style, the spans that mark up text. Each span keeps
// what it was made with; the text it is set on keeps the span.

using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Text.Style
{
	/// <summary>A span that changes how characters look.</summary>
	[Register ("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
	public abstract partial class CharacterStyle : Java.Lang.Object
	{
		protected CharacterStyle ()
		{
		}

		protected CharacterStyle (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	/// <summary>A span that changes the size or shape of characters.</summary>
	[Register ("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
	public abstract partial class MetricAffectingSpan : CharacterStyle
	{
		protected MetricAffectingSpan ()
		{
		}

		protected MetricAffectingSpan (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}

	/// <summary>A span that reacts to a tap; the text view's LinkMovementMethod sends the tap to OnClick.</summary>
	[Register ("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
	public abstract partial class ClickableSpan : CharacterStyle
	{
		protected ClickableSpan ()
		{
		}

		protected ClickableSpan (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public abstract void OnClick (Android.Views.View widget);

		/// <summary>Links are drawn underlined in the link colour.</summary>
		public virtual void UpdateDrawState (TextPaint ds)
		{
			ds.Color = new Color (ds.LinkColor);
			ds.UnderlineText = true;
		}
	}

	[Register ("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
	public partial class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan (int color) => ForegroundColor = color;

		public int ForegroundColor { get; }
	}

	[Register ("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
	public partial class RelativeSizeSpan : MetricAffectingSpan
	{
		public RelativeSizeSpan (float proportion) => SizeChange = proportion;

		public float SizeChange { get; }
	}

	[Register ("android/text/style/SuperscriptSpan", DoNotGenerateAcw = true)]
	public partial class SuperscriptSpan : MetricAffectingSpan
	{
		public SuperscriptSpan ()
		{
		}
	}

	/// <summary>Aligns the paragraphs it covers.</summary>
	[Register ("android/text/style/AlignmentSpan$Standard", DoNotGenerateAcw = true)]
	public partial class AlignmentSpanStandard : Java.Lang.Object
	{
		public AlignmentSpanStandard (Layout.Alignment align) => Alignment = align;

		public Layout.Alignment Alignment { get; }
	}

	public enum SpanAlign
	{
		Bottom = 0,
		Baseline = 1,
		Center = 2,
	}

	/// <summary>A span that puts a drawable in place of the characters it covers.</summary>
	[Register ("android/text/style/ImageSpan", DoNotGenerateAcw = true)]
	public partial class ImageSpan : MetricAffectingSpan
	{
		public ImageSpan (Drawable drawable, SpanAlign verticalAlignment)
		{
			Drawable = drawable;
			VerticalAlignment = verticalAlignment;
		}

		public Drawable Drawable { get; }

		public SpanAlign VerticalAlignment { get; }
	}
}
