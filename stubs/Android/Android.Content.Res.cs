// Stand-in for the Android platform (Mono.Android): Android.Content.Res. Resources answer from the app's
// Resources folder (see AppResources); TypedArray reads the attributes a layout gave a view.

using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public partial class Resources : Java.Lang.Object
	{
		static Resources system;

		readonly DisplayMetrics displayMetrics;
		readonly Configuration configuration = new Configuration ();

		internal Resources ()
		{
			displayMetrics = DisplayMetrics.Device ();
		}

		protected Resources (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			displayMetrics = DisplayMetrics.Device ();
		}

		/// <summary>The framework's resources; on this device the same screen metrics.</summary>
		public static Resources System => system ?? (system = new Resources ());

		public virtual DisplayMetrics DisplayMetrics => displayMetrics;

		public virtual Configuration Configuration => configuration;

		public AssetManager Assets => AssetManager.Instance;

		public virtual string GetString (int id) => AppResources.GetString (id);

		public virtual string GetString (int id, params Java.Lang.Object [] formatArgs) => Java.Lang.String.Format (GetString (id), formatArgs);

		public virtual string GetString (int id, params object [] formatArgs) => Java.Lang.String.Format (GetString (id), formatArgs);

		public virtual Java.Lang.ICharSequence GetTextFormatted (int id) => new Java.Lang.String (GetString (id));

		public string GetText (int id) => GetString (id);

		[Obsolete ("deprecated")]
		public virtual Color GetColor (int id) => new Color (AppResources.GetColor (id));

		public virtual Color GetColor (int id, Theme theme) => new Color (AppResources.GetColor (id));

		[Obsolete ("deprecated")]
		public virtual ColorStateList GetColorStateList (int id) => AppResources.GetColorStateList (id);

		public virtual ColorStateList GetColorStateList (int id, Theme theme) => AppResources.GetColorStateList (id);

		public virtual float GetDimension (int id) => AppResources.GetDimension (id, displayMetrics);

		public virtual int GetDimensionPixelSize (int id)
		{
			float value = GetDimension (id);
			int size = (int) (value >= 0 ? value + 0.5f : value - 0.5f);
			if (size != 0)
				return size;
			return value == 0 ? 0 : value > 0 ? 1 : -1;
		}

		public virtual int GetDimensionPixelOffset (int id) => (int) GetDimension (id);

		/// <summary>
		/// A bool that is named but has no value gives false here. Android throws
		/// NotFoundException.
		/// </summary>
		public virtual bool GetBoolean (int id) => string.Equals (AppResources.GetValue (id, "bool"), "true", StringComparison.OrdinalIgnoreCase);

		public virtual int GetInteger (int id)
		{
			var value = AppResources.GetValue (id, "integer");
			if (value == null)
				throw new NotFoundException ("Integer resource ID #0x" + id.ToString ("x"));
			return int.Parse (value, global::System.Globalization.CultureInfo.InvariantCulture);
		}

		[Obsolete ("deprecated")]
		public virtual Drawable GetDrawable (int id) => Drawable.FromResource (id);

		public virtual Drawable GetDrawable (int id, Theme theme) => Drawable.FromResource (id);

		public virtual string GetResourceName (int id)
		{
			if (!AppResources.TryGetName (id, out var kind, out var name))
				throw new NotFoundException ("Unable to find resource ID #0x" + id.ToString ("x"));
			return global::Android.App.Application.Context?.PackageName + ":" + kind + "/" + name;
		}

		public virtual string GetResourceEntryName (int id)
		{
			var name = AppResources.GetEntryName (id);
			if (name == null)
				throw new NotFoundException ("Unable to find resource ID #0x" + id.ToString ("x"));
			return name;
		}

		/// <summary>
		/// defPackage is ignored, and only a bare name is looked up. Android also accepts
		/// "package:type/name".
		/// </summary>
		public virtual int GetIdentifier (string name, string defType, string defPackage) => AppResources.GetId (defType, name);

		public virtual Stream OpenRawResource (int id)
		{
			var file = AppResources.FindFile (id);
			if (file == null)
				throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return File.OpenRead (file);
		}

		public Theme NewTheme () => new Theme (this);

		[Register ("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
		public partial class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException ()
			{
			}

			public NotFoundException (string name)
				: base (name)
			{
			}
		}

		[Register ("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
		public sealed partial class Theme : Java.Lang.Object
		{
			internal Theme (Resources resources) => Resources = resources;

			public Resources Resources { get; }

			/// <summary>
			/// defStyleAttr, defStyleRes and the theme are ignored, so only values written in the
			/// layout are seen. Android falls back to all three.
			/// </summary>
			public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes) => new TypedArray (set, attrs);

			public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray (null, attrs);

			/// <summary>
			/// The value the app's theme (the manifest's android:theme) gives the attribute: a reference such as
			/// "@drawable/x" (a "?attr/y" one is resolved in turn when resolveRefs is set). False when the theme
			/// gives the attribute nothing.
			/// </summary>
			public bool ResolveAttribute (int resid, TypedValue outValue, bool resolveRefs)
			{
				for (int depth = 0; depth < 10; depth++) {
					if (!AppResources.TryGetName (resid, out var kind, out var name) || kind != "attr")
						return false;
					var value = AppResources.GetThemeValue (AppManifest.Theme, name);
					if (value == null)
						return false;
					var id = AppResources.ResolveReference (value);
					if (value.StartsWith ("?", StringComparison.Ordinal) && resolveRefs) {
						resid = id;
						continue;
					}
					if (id == 0)
						return false;
					outValue.Type = value.StartsWith ("?", StringComparison.Ordinal) ? TypedValue.TypeAttribute : TypedValue.TypeReference;
					outValue.Data = id;
					outValue.ResourceId = value.StartsWith ("?", StringComparison.Ordinal) ? 0 : id;
					return true;
				}
				return false;
			}
		}
	}

	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public partial class Configuration : Java.Lang.Object
	{
		public float FontScale { get; set; } = 1f;

		public Orientation Orientation { get; set; } = Orientation.Portrait;

		public int DensityDpi { get; set; } = 480;
	}

	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2,
	}

	/// <summary>Colours for view states: the first state set that the view's states match gives the colour.</summary>
	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public partial class ColorStateList : Java.Lang.Object
	{
		readonly int [] [] states;
		readonly int [] colors;

		public ColorStateList (int [] [] states, int [] colors)
		{
			this.states = states ?? new int [0] [];
			this.colors = colors ?? new int [0];
			// When no state set is empty, this stub falls back to the last colour. Android falls
			// back to the first.
			DefaultColor = this.colors.Length == 0 ? 0 : this.colors [this.colors.Length - 1];
			for (int i = 0; i < this.states.Length && i < this.colors.Length; i++) {
				if (this.states [i] == null || this.states [i].Length == 0) {
					DefaultColor = this.colors [i];
					break;
				}
			}
		}

		protected ColorStateList (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			states = new int [0] [];
			colors = new int [0];
		}

		public static ColorStateList ValueOf (Color color) => new ColorStateList (new [] { new int [0] }, new [] { color.ToArgb () });

		public int DefaultColor { get; }

		/// <summary>
		/// A list holding a single non-empty state set reports false here. On Android it reports
		/// true.
		/// </summary>
		public bool IsStateful => states.Length > 1;

		/// <summary>The colour of the first state set matched by stateSet (a negative id asks for the state to be off).</summary>
		public int GetColorForState (int [] stateSet, int defaultColor)
		{
			stateSet = stateSet ?? new int [0];
			for (int i = 0; i < states.Length && i < colors.Length; i++) {
				bool match = true;
				foreach (var state in states [i] ?? new int [0]) {
					bool has = Array.IndexOf (stateSet, Math.Abs (state)) >= 0;
					if (has != state > 0) {
						match = false;
						break;
					}
				}
				if (match)
					return colors [i];
			}
			return defaultColor;
		}

		public ColorStateList WithAlpha (int alpha)
		{
			var newColors = new int [colors.Length];
			for (int i = 0; i < colors.Length; i++)
				newColors [i] = (colors [i] & 0x00ffffff) | (alpha << 24);
			return new ColorStateList (states, newColors);
		}

		public override string ToString () => "ColorStateList{default=#" + DefaultColor.ToString ("X8") + "}";
	}

	/// <summary>The values of the attributes asked for (attrs: ids of the app's attr resources), as the layout gave them.</summary>
	[Register ("android/content/res/TypedArray", DoNotGenerateAcw = true)]
	public partial class TypedArray : Java.Lang.Object
	{
		readonly string [] texts;

		internal TypedArray (IAttributeSet set, int [] attrs)
		{
			attrs = attrs ?? new int [0];
			texts = new string [attrs.Length];
			if (set == null)
				return;
			for (int i = 0; i < attrs.Length; i++) {
				if (!AppResources.TryGetName (attrs [i], out _, out var name))
					continue;
				texts [i] = set.GetAttributeValue (AppResources.AppNamespace, name)
					?? set.GetAttributeValue (AppResources.AndroidNamespace, name);
			}
		}

		protected TypedArray (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			texts = new string [0];
		}

		public int Length () => texts.Length;

		public int IndexCount => Count (t => t != null);

		int Count (Func<string, bool> predicate)
		{
			int n = 0;
			foreach (var t in texts)
				if (predicate (t))
					n++;
			return n;
		}

		string Text (int index) => index >= 0 && index < texts.Length ? texts [index] : null;

		public bool HasValue (int index) => Text (index) != null;

		public bool GetBoolean (int index, bool defValue)
		{
			var text = Text (index);
			return text == null ? defValue : string.Equals (text, "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>An integer, or the value of a named enum entry from the app's attrs.xml.</summary>
		public int GetInt (int index, int defValue)
		{
			var text = Text (index);
			if (text == null)
				return defValue;
			if (int.TryParse (text, out var value))
				return value;
			return AttributeEnums.Lookup (text) ?? defValue;
		}

		public int GetInteger (int index, int defValue) => GetInt (index, defValue);

		public float GetFloat (int index, float defValue)
		{
			var text = Text (index);
			return text != null && float.TryParse (text, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : defValue;
		}

		public string GetString (int index)
		{
			var text = Text (index);
			if (text != null && text.StartsWith ("@string/", StringComparison.Ordinal))
				return AppResources.GetString (AppResources.ResolveReference (text));
			return text;
		}

		public Java.Lang.ICharSequence GetText (int index)
		{
			var text = GetString (index);
			return text == null ? null : new Java.Lang.String (text);
		}

		public int GetColor (int index, int defValue)
		{
			var text = Text (index);
			if (text == null)
				return defValue;
			return text.StartsWith ("@", StringComparison.Ordinal) ? AppResources.GetColor (AppResources.ResolveReference (text)) : AppResources.ParseColor (text);
		}

		public float GetDimension (int index, float defValue)
		{
			var text = Text (index);
			if (text == null)
				return defValue;
			if (text.StartsWith ("@", StringComparison.Ordinal))
				return AppResources.GetDimension (AppResources.ResolveReference (text), DisplayMetrics.Device ());
			return AppResources.ParseDimension (text, DisplayMetrics.Device ());
		}

		public int GetDimensionPixelSize (int index, int defValue) => HasValue (index) ? (int) Math.Round (GetDimension (index, defValue)) : defValue;

		public int GetResourceId (int index, int defValue)
		{
			var text = Text (index);
			if (text == null)
				return defValue;
			int id = AppResources.ResolveReference (text);
			return id == 0 ? defValue : id;
		}

		public Drawable GetDrawable (int index)
		{
			int id = GetResourceId (index, 0);
			return id == 0 ? null : Drawable.FromResource (id);
		}

		/// <summary>
		/// This does nothing, so a second call does not throw as it does on Android.
		/// </summary>
		public void Recycle ()
		{
		}
	}

	/// <summary>Named enum values that the app's attrs.xml declares (enum name="large" value="2").</summary>
	internal static class AttributeEnums
	{
		static Dictionary<string, int> values;

		internal static int? Lookup (string name)
		{
			if (values == null) {
				var result = new Dictionary<string, int> (StringComparer.Ordinal);
				var folder = System.IO.Path.Combine (AppResources.Directory, "values");
				if (Directory.Exists (folder)) {
					foreach (var file in Directory.GetFiles (folder, "*.xml")) {
						try {
							foreach (var element in global::System.Xml.Linq.XDocument.Load (file).Descendants ()) {
								if (element.Name.LocalName != "enum" && element.Name.LocalName != "flag")
									continue;
								var key = (string) element.Attribute ("name");
								var text = (string) element.Attribute ("value");
								if (key == null || text == null)
									continue;
								int value;
								if (text.StartsWith ("0x", StringComparison.OrdinalIgnoreCase)
									? int.TryParse (text.Substring (2), global::System.Globalization.NumberStyles.HexNumber, null, out value)
									: int.TryParse (text, out value))
									result [key] = value;
							}
						} catch (Exception) {
						}
					}
				}
				values = result;
			}
			return values.TryGetValue (name, out var found) ? found : (int?) null;
		}
	}

	/// <summary>The app's assets: files in an Assets folder beside the running program.</summary>
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed partial class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager ();

		AssetManager ()
		{
		}

		internal static string Directory => System.IO.Path.Combine (AppContext.BaseDirectory, "Assets");

		public Stream Open (string fileName)
		{
			var path = System.IO.Path.Combine (Directory, fileName);
			if (!File.Exists (path))
				throw new Java.IO.FileNotFoundException (fileName);
			return File.OpenRead (path);
		}

		public string [] List (string path)
		{
			var folder = System.IO.Path.Combine (Directory, path ?? "");
			if (!global::System.IO.Directory.Exists (folder))
				return new string [0];
			var names = new List<string> ();
			foreach (var entry in global::System.IO.Directory.GetFileSystemEntries (folder))
				names.Add (System.IO.Path.GetFileName (entry));
			return names.ToArray ();
		}
	}
}
