// Stand-in for the Android platform (Mono.Android): what the app's lists call beyond the core stand-in: the drawing
// members that swipe buttons use (Canvas.DrawRect, Paint.GetTextBounds, RectF.Contains) and the ColorSpace class that
// a list adapter imports, and Html.FromHtml for the cards' titles. Nothing is drawn on this device, so the canvas keeps
// no pixels; text bounds are measured from the paint's text size. HTML text keeps its words and line breaks; its tags
// are dropped.

using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Graphics
{
	public partial class Canvas
	{
		public void DrawRect (RectF rect, Paint paint)
		{
		}
	}

	public partial class Paint
	{
		/// <summary>The box of text[start..end) drawn at the origin: each character is 0.5 x TextSize wide, the box
		/// rises TextSize above the baseline.</summary>
		public void GetTextBounds (string text, int start, int end, Rect bounds)
		{
			if (text == null)
				throw new ArgumentNullException (nameof (text));
			if (bounds == null)
				throw new ArgumentNullException (nameof (bounds));
			if (start < 0 || end > text.Length || start > end)
				throw new Java.Lang.IndexOutOfBoundsException ();
			bounds.Set (0, (int) -TextSize, (int) Math.Ceiling ((end - start) * TextSize * 0.5f), 0);
		}
	}

	public partial class RectF
	{
		public bool Contains (float x, float y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
	}

	/// <summary>A colour space; the lists only import the class.</summary>
	[Register ("android/graphics/ColorSpace", DoNotGenerateAcw = true)]
	public abstract partial class ColorSpace : Java.Lang.Object
	{
		protected ColorSpace ()
		{
		}
	}
}

namespace Android.Text
{
	[Flags]
	public enum FromHtmlOptions
	{
		ModeLegacy = 0,
	}

	/// <summary>Turns HTML into displayable text.</summary>
	[Register ("android/text/Html", DoNotGenerateAcw = true)]
	public partial class Html : Java.Lang.Object
	{
		static readonly Regex LineBreak = new Regex (@"<br\s*/?>", RegexOptions.IgnoreCase);
		static readonly Regex ParagraphEnd = new Regex (@"</(p|div|h[1-6]|li)\s*>", RegexOptions.IgnoreCase);
		static readonly Regex Tag = new Regex (@"<[^>]*>");
		static readonly Regex Space = new Regex (@"\s+");

		protected Html ()
		{
		}

		/// <summary>The text of the HTML: whitespace runs shown as one space, &lt;br&gt; as a line break, the end
		/// of a paragraph or block as a blank line (the legacy mode), entities decoded, other tags dropped.</summary>
		public static ISpanned FromHtml (string source, FromHtmlOptions flags)
		{
			var text = Space.Replace (source ?? string.Empty, " ");
			text = LineBreak.Replace (text, "\n");
			text = ParagraphEnd.Replace (text, "\n\n");
			text = WebUtility.HtmlDecode (Tag.Replace (text, string.Empty));
			return new SpannableString (text.Trim ());
		}
	}
}
