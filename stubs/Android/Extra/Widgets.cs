// Stand-in for the Android platform (Mono.Android, AndroidX Core and Material bindings): the members that the app's
// widgets and helpers (CustomWidgets, SharedViews, HelperUI, HelperGeneral, General, Accessibility, LocationServices)
// call and the rest of the stand-in lacks: a view's resources and state-list animator, TextView's highlight colour,
// the length and all-caps input filters, spannable text that can be edited (SpannableStringBuilder), Material
// button icons by resource id, FileProvider's content:// addresses, and the FontStyle class. Nothing is drawn on this
// device, so an animator and a highlight colour are only kept.

using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Animation
{
	/// <summary>The animators a view runs when its drawable state (pressed, focused ...) changes.</summary>
	[Register ("android/animation/StateListAnimator", DoNotGenerateAcw = true)]
	public partial class StateListAnimator : Java.Lang.Object
	{
	}
}

namespace Android.Views
{
	public partial class View
	{
		/// <summary>The view's press/elevation animator; null leaves the view flat.</summary>
		public Android.Animation.StateListAnimator StateListAnimator { get; set; }

		/// <summary>The resources of the view's context.</summary>
		public Android.Content.Res.Resources Resources => Context?.Resources;
	}
}

namespace Android.Widget
{
	public partial class TextView
	{
		/// <summary>The colour behind selected text and tapped links.</summary>
		public void SetHighlightColor (Android.Graphics.Color color) => HighlightColor = color;
	}
}

namespace Android.Graphics
{
	/// <summary>The weight and slant of a font.</summary>
	[Register ("android/graphics/fonts/FontStyle", DoNotGenerateAcw = true)]
	public sealed partial class FontStyle : Java.Lang.Object
	{
	}
}

namespace Android.Text
{
	/// <summary>Text that keeps spans over ranges of it; the text shows as it is and the spans are kept with their ranges.</summary>
	[Register ("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
	public partial class SpannableStringBuilder : Java.Lang.Object, ISpannable
	{
		string text;
		readonly List<(Java.Lang.Object What, int Start, int End, SpanTypes Flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)> ();

		/// <summary>A copy of the text; the spans of a spanned source are copied with it.</summary>
		public SpannableStringBuilder (Java.Lang.ICharSequence text)
		{
			this.text = text?.ToString () ?? string.Empty;
			if (text is SpannableStringBuilder source)
				spans.AddRange (source.spans);
		}

		public char CharAt (int index) => text [index];

		public int Length () => text.Length;

		public Java.Lang.ICharSequence SubSequenceFormatted (int start, int end) => new Java.Lang.String (text.Substring (start, end - start));

		public override string ToString () => text;

		public IEnumerator<char> GetEnumerator () => text.GetEnumerator ();

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();

		/// <summary>Adds the span over start..end; a range outside the text throws, as on a device.</summary>
		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end > text.Length || start > end)
				throw new Java.Lang.IndexOutOfBoundsException ($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
			spans.Add ((what, start, end, flags));
		}

		/// <summary>
		/// Replaces start..end with the given text. Spans after the range move with the text, spans inside it are
		/// dropped, and spans around it stretch or shrink by the change in length.
		/// </summary>
		public SpannableStringBuilder Replace (int start, int end, string tb)
		{
			if (start < 0 || end > text.Length || start > end)
				throw new Java.Lang.IndexOutOfBoundsException ($"replace ({start} ... {end}) ends beyond length {text.Length}");
			tb ??= string.Empty;
			text = text.Substring (0, start) + tb + text.Substring (end);
			int delta = tb.Length - (end - start);
			for (int i = spans.Count - 1; i >= 0; i--) {
				var span = spans [i];
				if (span.Start >= end)
					spans [i] = (span.What, span.Start + delta, span.End + delta, span.Flags);
				else if (span.End <= start)
					continue;
				else if (span.Start >= start && span.End <= end)
					spans.RemoveAt (i);
				else
					spans [i] = (span.What, Math.Min (span.Start, start), Math.Max (span.End + delta, start + tb.Length), span.Flags);
			}
			return this;
		}
	}

	/// <summary>Limits what is typed to maxLength characters: input that would go beyond is cut at the limit.</summary>
	[Register ("android/text/InputFilter$LengthFilter", DoNotGenerateAcw = true)]
	public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter (int max) => Max = max;

		public int Max { get; }

		public Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			int keep = Max - ((dest?.Length () ?? 0) - (dend - dstart));
			if (keep <= 0)
				return new Java.Lang.String (string.Empty);
			if (keep >= end - start)
				return null;
			return new Java.Lang.String (source.ToString ().Substring (start, keep));
		}
	}

	/// <summary>Turns what is typed into capitals.</summary>
	[Register ("android/text/InputFilter$AllCaps", DoNotGenerateAcw = true)]
	public partial class InputFilterAllCaps : Java.Lang.Object, IInputFilter
	{
		public Java.Lang.ICharSequence FilterFormatted (Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			var typed = source.ToString ().Substring (start, end - start);
			var upper = typed.ToUpperInvariant ();
			return upper == typed ? null : new Java.Lang.String (upper);
		}
	}
}

namespace Google.Android.Material.Button
{
	public partial class MaterialButton
	{
		public void SetIconResource (int iconResourceId) => Icon = Context.GetDrawable (iconResourceId);
	}
}

namespace AndroidX.Core.Content
{
	/// <summary>Shares the app's files with other apps through content:// addresses under the provider's authority.</summary>
	[Register ("androidx/core/content/FileProvider", DoNotGenerateAcw = true)]
	public partial class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile (Android.Content.Context context, string authority, Java.IO.File file)
			=> Android.Net.Uri.Parse ("content://" + authority + "/files" + file.AbsolutePath);

		/// <summary>The file behind an address that GetUriForFile made, or null for another address.</summary>
		internal static string FileOf (Android.Net.Uri uri)
			=> uri?.Scheme == "content" && uri.Path.StartsWith ("/files/", StringComparison.Ordinal) ? uri.Path.Substring ("/files".Length) : null;
	}
}
