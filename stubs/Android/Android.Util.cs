// Stand-in for the Android platform (Mono.Android): Android.Util. The device's screen metrics, the attributes a
// layout gives a view (IAttributeSet), unit conversion and the log (written to the device's error output).

using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;

namespace Android.Util
{
	/// <summary>The attributes of one element of a layout file.</summary>
	[Register ("android/util/AttributeSet", DoNotGenerateAcw = true)]
	public partial interface IAttributeSet : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		int AttributeCount { get; }

		string IdAttribute { get; }

		string ClassAttribute { get; }

		int StyleAttribute { get; }

		string PositionDescription { get; }

		string GetAttributeName (int index);

		string GetAttributeValue (int index);

		string GetAttributeValue (string namespaceURI, string name);

		bool GetAttributeBooleanValue (string namespaceURI, string attribute, bool defaultValue);

		int GetAttributeIntValue (string namespaceURI, string attribute, int defaultValue);

		float GetAttributeFloatValue (string namespaceURI, string attribute, float defaultValue);

		int GetAttributeResourceValue (string namespaceURI, string attribute, int defaultValue);
	}

	/// <summary>The attributes of a layout element as read from the XML file: (namespace, name, value).</summary>
	internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly List<(string Namespace, string Name, string Value)> attributes;

		internal XmlAttributeSet (string tag, IEnumerable<(string Namespace, string Name, string Value)> attributes)
		{
			Tag = tag;
			this.attributes = new List<(string, string, string)> (attributes);
		}

		/// <summary>The element's tag in the layout file.</summary>
		internal string Tag { get; }

		public int AttributeCount => attributes.Count;

		public string IdAttribute => GetAttributeValue (Android.Content.Res.AppResources.AndroidNamespace, "id");

		public string ClassAttribute => GetAttributeValue (null, "class");

		public int StyleAttribute => GetAttributeResourceValue (null, "style", 0);

		public string PositionDescription => "<" + Tag + ">";

		public string GetAttributeName (int index) => attributes [index].Name;

		public string GetAttributeValue (int index) => attributes [index].Value;

		public string GetAttributeValue (string namespaceURI, string name)
		{
			foreach (var attribute in attributes) {
				if (attribute.Name == name && (namespaceURI == null || attribute.Namespace == namespaceURI || (namespaceURI.Length == 0 && attribute.Namespace == null)))
					return attribute.Value;
			}
			return null;
		}

		public bool GetAttributeBooleanValue (string namespaceURI, string attribute, bool defaultValue)
		{
			var text = GetAttributeValue (namespaceURI, attribute);
			// Only "true" in any case counts here; Android's parser also takes "1" as true.
			return text == null ? defaultValue : string.Equals (text, "true", StringComparison.OrdinalIgnoreCase);
		}

		public int GetAttributeIntValue (string namespaceURI, string attribute, int defaultValue)
		{
			var text = GetAttributeValue (namespaceURI, attribute);
			// Decimal only here; Android also reads "0x" hex and "#" values, which give the
			// default here.
			return text != null && int.TryParse (text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
		}

		public float GetAttributeFloatValue (string namespaceURI, string attribute, float defaultValue)
		{
			var text = GetAttributeValue (namespaceURI, attribute);
			return text != null && float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
		}

		public int GetAttributeResourceValue (string namespaceURI, string attribute, int defaultValue)
		{
			var text = GetAttributeValue (namespaceURI, attribute);
			int id = Android.Content.Res.AppResources.ResolveReference (text);
			return id == 0 ? defaultValue : id;
		}
	}

	/// <summary>The screen of the device: 1080 x 2340 pixels at 440 dpi.</summary>
	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public const int DensityDefault = 160;

		public DisplayMetrics ()
		{
		}

		internal static DisplayMetrics Device () => new DisplayMetrics {
			WidthPixels = 1080,
			HeightPixels = 2340,
			Density = 2.75f,
			ScaledDensity = 2.75f,
			DensityDpi = (DisplayMetricsDensity) 440,
			Xdpi = 440f,
			Ydpi = 440f,
		};

		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }

		public float ScaledDensity { get; set; }

		public DisplayMetricsDensity DensityDpi { get; set; }

		public float Xdpi { get; set; }

		public float Ydpi { get; set; }

		public void SetTo (DisplayMetrics o)
		{
			WidthPixels = o.WidthPixels;
			HeightPixels = o.HeightPixels;
			Density = o.Density;
			ScaledDensity = o.ScaledDensity;
			DensityDpi = o.DensityDpi;
			Xdpi = o.Xdpi;
			Ydpi = o.Ydpi;
		}
	}

	public enum DisplayMetricsDensity
	{
		Low = 120,
		Medium = 160,
		Tv = 213,
		High = 240,
		Xhigh = 320,
		Xxhigh = 480,
		Xxxhigh = 640,
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
	}

	[Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
	public partial class TypedValue : Java.Lang.Object
	{
		public const int TypeReference = 1;
		public const int TypeAttribute = 2;

		public TypedValue ()
		{
		}

		public int Data { get; set; }

		public int ResourceId { get; set; }

		public int Type { get; set; }

		/// <summary>A value in the given unit, in pixels of the given screen.</summary>
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip:
				return value * metrics.Density;
			case ComplexUnitType.Sp:
				return value * metrics.ScaledDensity;
			case ComplexUnitType.Pt:
				return value * metrics.Xdpi / 72f;
			case ComplexUnitType.In:
				return value * metrics.Xdpi;
			case ComplexUnitType.Mm:
				return value * metrics.Xdpi / 25.4f;
			default:
				return value;
			}
		}
	}

	[Register ("android/util/AndroidException", DoNotGenerateAcw = true)]
	public partial class AndroidException : Java.Lang.Exception
	{
		public AndroidException ()
		{
		}

		public AndroidException (string name)
			: base (name)
		{
		}
	}

	public enum LogPriority
	{
		Verbose = 2,
		Debug = 3,
		Info = 4,
		Warn = 5,
		Error = 6,
		Assert = 7,
	}

	/// <summary>The device log, written to the error output as "P/tag: message".</summary>
	[Register ("android/util/Log", DoNotGenerateAcw = true)]
	public sealed partial class Log : Java.Lang.Object
	{
		/// <summary>The lowest priority written; Verbose writes everything.</summary>
		public static LogPriority MinimumPriority { get; set; } = LogPriority.Info;

		static int Write (LogPriority priority, string tag, string message)
		{
			// Android writes every priority to the log; here anything below MinimumPriority is
			// dropped and 0 returned.
			if (priority < MinimumPriority)
				return 0;
			var line = "VDIWEA" [Math.Max (0, Math.Min (5, (int) priority - 2))] + "/" + tag + ": " + message;
			Console.Error.WriteLine (line);
			return line.Length;
		}

		public static int V (string tag, string msg) => Write (LogPriority.Verbose, tag, msg);

		public static int D (string tag, string msg) => Write (LogPriority.Debug, tag, msg);

		public static int I (string tag, string msg) => Write (LogPriority.Info, tag, msg);

		public static int W (string tag, string msg) => Write (LogPriority.Warn, tag, msg);

		public static int E (string tag, string msg) => Write (LogPriority.Error, tag, msg);

		public static int E (string tag, string msg, Java.Lang.Throwable tr) => Write (LogPriority.Error, tag, msg + "\n" + tr);

		public static int Debug (string tag, string msg) => D (tag, msg);

		public static int Info (string tag, string msg) => I (tag, msg);

		public static int Warn (string tag, string msg) => W (tag, msg);

		public static int Error (string tag, string msg) => E (tag, msg);

		public static int WriteLine (LogPriority priority, string tag, string msg) => Write (priority, tag, msg);
	}
}
