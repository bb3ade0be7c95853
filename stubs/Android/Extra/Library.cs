// Stand-in for the Android platform (Mono.Android): the members that the app's shared library (src/Library) calls and
// the rest of the stand-in lacks: spannable text with its underline and style spans, and the activity manager with the
// device's configuration. The device declares no OpenGL ES version.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Android.Text
{
	[Flags]
	public enum SpanTypes
	{
		ExclusiveExclusive = 33
	}

	/// <summary>Fixed text that carries spans over ranges of it. The text shows as it is; the spans are kept with their ranges.</summary>
	[Register ("android/text/SpannableString", DoNotGenerateAcw = true)]
	public partial class SpannableString : Java.Lang.Object, ISpannable
	{
		readonly string text;
		readonly List<(Java.Lang.Object What, int Start, int End, SpanTypes Flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)> ();

		public SpannableString (string source) => text = source ?? string.Empty;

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

		/// <summary>The spans over the character at index, in the order they were set.</summary>
		internal IEnumerable<Java.Lang.Object> SpansAt (int index)
		{
			foreach (var span in spans)
				if (span.Start <= index && index < span.End)
					yield return span.What;
		}
	}
}

namespace Android.Text.Style
{
	[Register ("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
	public partial class UnderlineSpan : Java.Lang.Object
	{
	}

	[Register ("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
	public partial class StyleSpan : Java.Lang.Object
	{
		public StyleSpan (Android.Graphics.TypefaceStyle style) => Style = style;

		public Android.Graphics.TypefaceStyle Style { get; }
	}
}

namespace Android.Content.PM
{
	/// <summary>What the device's hardware offers; ReqGlEsVersion packs major and minor in its high and low 16 bits, 0 when none is declared.</summary>
	[Register ("android/content/pm/ConfigurationInfo", DoNotGenerateAcw = true)]
	public partial class ConfigurationInfo : Java.Lang.Object
	{
		public int ReqGlEsVersion { get; set; }

		public string GlEsVersion => $"{ReqGlEsVersion >> 16}.{ReqGlEsVersion & 0xffff}";
	}
}

namespace Android.App
{
	[Register ("android/app/ActivityManager", DoNotGenerateAcw = true)]
	public partial class ActivityManager : Java.Lang.Object
	{
		/// <summary>Context.GetSystemService(ActivityService) answers with an ActivityManager.</summary>
		[ModuleInitializer]
		internal static void RegisterService ()
			=> Android.Content.Context.SystemServiceFactories [Android.Content.Context.ActivityService] = context => new ActivityManager ();

		public Android.Content.PM.ConfigurationInfo DeviceConfigurationInfo => new Android.Content.PM.ConfigurationInfo ();
	}
}
