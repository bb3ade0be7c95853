// Stand-in for the Android platform (Mono.Android): the resource table of the installed app. Ids map to names through
// the app's generated resource class (_Microsoft.Android.Resource.Designer.ResourceConstant, found at run time), and
// values come from the app's Resources folder (values/*.xml, layout/, color/) beside the running program.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
	/// <summary>The app's resources: id to (kind, name) and back, and the values of values/*.xml.</summary>
	internal static class AppResources
	{
		internal const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
		internal const string AppNamespace = "http://schemas.android.com/apk/res-auto";
		const string DesignerTypeName = "_Microsoft.Android.Resource.Designer.ResourceConstant";
		const string DesignerAssemblyName = "_Microsoft.Android.Resource.Designer";

		// Nested class of the resource class -> folder/kind name used in XML references.
		static readonly Dictionary<string, string> KindOfClass = new Dictionary<string, string> (StringComparer.Ordinal) {
			{ "Animation", "anim" }, { "Animator", "animator" }, { "Array", "array" }, { "Attribute", "attr" },
			{ "Boolean", "bool" }, { "Color", "color" }, { "Dimension", "dimen" }, { "Drawable", "drawable" },
			{ "Font", "font" }, { "Id", "id" }, { "Integer", "integer" }, { "Interpolator", "interpolator" },
			{ "Layout", "layout" }, { "Menu", "menu" }, { "Mipmap", "mipmap" }, { "Plurals", "plurals" },
			{ "Raw", "raw" }, { "String", "string" }, { "Style", "style" }, { "Transition", "transition" }, { "Xml", "xml" },
		};

		static readonly object gate = new object ();
		static Dictionary<int, KeyValuePair<string, string>> namesById;
		static Dictionary<string, int> idsByName;
		static Dictionary<string, string> values;
		static Dictionary<string, XElement> styles;
		static string loadedDirectory;
		static int nextDynamicId = 0x7f0f0000;

		static string directory;

		/// <summary>The app's Resources folder: AppContext.BaseDirectory/Resources unless set.</summary>
		internal static string Directory {
			get => directory ?? Path.Combine (AppContext.BaseDirectory, "Resources");
			set {
				lock (gate) {
					directory = value;
					values = null;
				}
			}
		}

		static void EnsureIds ()
		{
			if (namesById != null)
				return;
			lock (gate) {
				if (namesById != null)
					return;
				var byId = new Dictionary<int, KeyValuePair<string, string>> ();
				var byName = new Dictionary<string, int> (StringComparer.Ordinal);
				var designer = FindDesignerType ();
				if (designer != null) {
					foreach (var nested in designer.GetNestedTypes (BindingFlags.Public)) {
						if (!KindOfClass.TryGetValue (nested.Name, out var kind))
							continue;
						foreach (var field in nested.GetFields (BindingFlags.Public | BindingFlags.Static)) {
							if (field.FieldType != typeof (int))
								continue;
							int id = (int) field.GetValue (null);
							var name = field.Name.TrimStart ('@');
							if (!byId.ContainsKey (id))
								byId [id] = new KeyValuePair<string, string> (kind, name);
							byName [kind + "/" + name] = id;
						}
					}
				}
				idsByName = byName;
				namesById = byId;
			}
		}

		/// <summary>The generated resource class, looked up among the loaded assemblies and then by its assembly name.</summary>
		static Type FindDesignerType ()
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				var type = assembly.GetType (DesignerTypeName, false);
				if (type != null)
					return type;
			}
			try {
				return Assembly.Load (new AssemblyName (DesignerAssemblyName)).GetType (DesignerTypeName, false);
			} catch (Exception) {
				return null;
			}
		}

		/// <summary>Forgets what was read, so resources are read again (after the app's assemblies or files changed).</summary>
		internal static void Reset ()
		{
			lock (gate) {
				namesById = null;
				idsByName = null;
				values = null;
			}
		}

		/// <summary>"layout/main" style name of an id, or null.</summary>
		internal static bool TryGetName (int id, out string kind, out string name)
		{
			EnsureIds ();
			if (namesById.TryGetValue (id, out var entry)) {
				kind = entry.Key;
				name = entry.Value;
				return true;
			}
			kind = name = null;
			return false;
		}

		/// <summary>The name of an id: the app's, or "android:name" for one of the framework's own ids.</summary>
		internal static string GetEntryName (int id)
		{
			if (TryGetName (id, out _, out var name))
				return name;
			var framework = global::Android.Resource.NameOfId (id);
			return framework == null ? null : "android:" + framework;
		}

		internal static int GetId (string kind, string name)
		{
			EnsureIds ();
			return idsByName.TryGetValue (kind + "/" + name, out var id) ? id : 0;
		}

		/// <summary>The id of "@+id/name"; an id the resource class lacks gets a new number, the same for the same name.</summary>
		internal static int GetOrAddId (string name)
		{
			EnsureIds ();
			lock (gate) {
				if (idsByName.TryGetValue ("id/" + name, out var id))
					return id;
				// On Android the build assigns every id in advance. Here an "@+id" name missing
				// from the resource class gets a new number at run time, counting up from the
				// constant above. The number stays the same until Reset, which keeps this counter.
				id = ++nextDynamicId;
				idsByName ["id/" + name] = id;
				namesById [id] = new KeyValuePair<string, string> ("id", name);
				return id;
			}
		}

		/// <summary>The id a reference such as "@+id/x", "@id/x", "@layout/y" or "@android:id/z" stands for; 0 when none.</summary>
		internal static int ResolveReference (string reference)
		{
			if (string.IsNullOrEmpty (reference) || (reference [0] != '@' && reference [0] != '?'))
				return 0;
			var text = reference.Substring (1);
			bool create = text.StartsWith ("+", StringComparison.Ordinal);
			if (create)
				text = text.Substring (1);
			int slash = text.IndexOf ('/');
			if (slash < 0)
				return 0;
			var kind = text.Substring (0, slash);
			var name = text.Substring (slash + 1);
			if (kind.StartsWith ("android:", StringComparison.Ordinal))
				return FrameworkId (kind.Substring (8), name);
			int colon = kind.IndexOf (':');
			if (colon >= 0)
				kind = kind.Substring (colon + 1);
			if (kind == "id")
				return create ? GetOrAddId (name) : (GetId ("id", name) is int id && id != 0 ? id : GetOrAddId (name));
			return GetId (kind, name);
		}

		static int FrameworkId (string kind, string name)
		{
			if (kind == "id") {
				switch (name) {
				case "content": return global::Android.Resource.Id.Content;
				case "message": return global::Android.Resource.Id.Message;
				case "text1": return global::Android.Resource.Id.Text1;
				case "text2": return global::Android.Resource.Id.Text2;
				case "title": return global::Android.Resource.Id.Title;
				case "button1": return global::Android.Resource.Id.Button1;
				case "button2": return global::Android.Resource.Id.Button2;
				case "button3": return global::Android.Resource.Id.Button3;
				case "home": return global::Android.Resource.Id.Home;
				}
			}
			// Only the nine android:id names above resolve; any other framework reference gives 0.
			// Android resolves every public framework resource.
			return 0;
		}

		/// <summary>The path of the file behind a file resource (layout, color, drawable, anim ...), or null.</summary>
		internal static string FindFile (int id)
		{
			if (!TryGetName (id, out var kind, out var name))
				return null;
			return FindFile (kind, name);
		}

		internal static string FindFile (string kind, string name)
		{
			var root = Directory;
			if (!System.IO.Directory.Exists (root))
				return null;
			foreach (var folder in System.IO.Directory.GetDirectories (root).OrderBy (f => f.Length)) {
				var folderName = Path.GetFileName (folder);
				if (!string.Equals (folderName.Split ('-') [0], kind, StringComparison.OrdinalIgnoreCase))
					continue;
				foreach (var file in System.IO.Directory.GetFiles (folder)) {
					var fileName = Path.GetFileName (file);
					int dot = fileName.IndexOf ('.');
					var stem = dot < 0 ? fileName : fileName.Substring (0, dot);
					if (string.Equals (stem, name, StringComparison.OrdinalIgnoreCase))
						return file;
				}
			}
			return null;
		}

		static void EnsureValues ()
		{
			if (values != null && loadedDirectory == Directory)
				return;
			lock (gate) {
				var result = new Dictionary<string, string> (StringComparer.Ordinal);
				var styleElements = new Dictionary<string, XElement> (StringComparer.Ordinal);
				var root = Directory;
				var folder = Path.Combine (root, "values");
				if (System.IO.Directory.Exists (folder)) {
					foreach (var file in System.IO.Directory.GetFiles (folder, "*.xml").OrderBy (f => f, StringComparer.Ordinal)) {
						XDocument document;
						try {
							document = XDocument.Load (file);
						} catch (Exception) {
							continue;
						}
						if (document.Root == null)
							continue;
						foreach (var element in document.Root.Elements ()) {
							var name = (string) element.Attribute ("name");
							if (name == null)
								continue;
							var kind = element.Name.LocalName;
							if (kind == "item")
								kind = (string) element.Attribute ("type") ?? "item";
							if (kind == "color" || kind == "dimen" || kind == "string" || kind == "bool" || kind == "integer" || kind == "fraction")
								result [kind + "/" + name] = element.Value.Trim ();
							else if (kind == "style")
								styleElements [name] = element;
						}
					}
				}
				values = result;
				styles = styleElements;
				loadedDirectory = root;
			}
		}

		/// <summary>
		/// The value a theme (one of the app's styles, then its parents among the app's styles) gives an attribute,
		/// such as "@drawable/x"; null when none gives it.
		/// </summary>
		internal static string GetThemeValue (string theme, string attribute)
		{
			EnsureValues ();
			for (int depth = 0; theme != null && depth < 20; depth++) {
				if (!styles.TryGetValue (theme, out var style))
					return null;
				var item = style.Elements ("item").LastOrDefault (x => (string) x.Attribute ("name") == attribute);
				if (item != null)
					return item.Value.Trim ();
				var parent = (string) style.Attribute ("parent");
				if (parent != null)
					theme = parent.StartsWith ("@style/", StringComparison.Ordinal) ? parent.Substring (7) : parent;
				else
					theme = theme.LastIndexOf ('.') is int dot && dot > 0 ? theme.Substring (0, dot) : null;
			}
			return null;
		}

		/// <summary>The text of a values resource, following @kind/name references.</summary>
		internal static string GetValue (string kind, string name)
		{
			EnsureValues ();
			for (int depth = 0; depth < 10; depth++) {
				if (!values.TryGetValue (kind + "/" + name, out var value))
					return null;
				if (!value.StartsWith ("@", StringComparison.Ordinal) || value.IndexOf ('/') < 0)
					return value;
				var reference = value.Substring (1);
				int slash = reference.IndexOf ('/');
				kind = reference.Substring (0, slash);
				name = reference.Substring (slash + 1);
			}
			return null;
		}

		internal static string GetValue (int id, string expectedKind)
		{
			if (!TryGetName (id, out var kind, out var name))
				throw new Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return GetValue (expectedKind ?? kind, name);
		}

		internal static string GetString (int id)
		{
			var value = GetValue (id, "string");
			if (value == null)
				throw new Resources.NotFoundException ("String resource ID #0x" + id.ToString ("x"));
			return UnescapeString (value);
		}

		static string UnescapeString (string value)
		{
			if (value.Length >= 2 && value [0] == '"' && value [value.Length - 1] == '"')
				return value.Substring (1, value.Length - 2);
			return value.Replace ("\\'", "'").Replace ("\\\"", "\"").Replace ("\\n", "\n");
		}

		/// <summary>The colour of a color resource, or the default colour of a color/*.xml state list.</summary>
		internal static int GetColor (int id)
		{
			if (!TryGetName (id, out var kind, out var name))
				throw new Resources.NotFoundException ("Color resource ID #0x" + id.ToString ("x"));
			var value = GetValue ("color", name);
			if (value != null)
				return ParseColor (value);
			var list = LoadColorStateList (name);
			if (list != null)
				return list.DefaultColor;
			throw new Resources.NotFoundException ("Color resource " + kind + "/" + name);
		}

		internal static ColorStateList GetColorStateList (int id)
		{
			if (!TryGetName (id, out var kind, out var name))
				throw new Resources.NotFoundException ("Color resource ID #0x" + id.ToString ("x"));
			var list = LoadColorStateList (name, kind);
			if (list != null)
				return list;
			var value = GetValue ("color", name);
			if (value == null)
				throw new Resources.NotFoundException ("Color resource " + kind + "/" + name);
			return ColorStateList.ValueOf (new global::Android.Graphics.Color (ParseColor (value)));
		}

		/// <summary>The state list of colours in KIND/NAME.xml: color/ for a color resource, drawable/ for a drawable's selector.</summary>
		static ColorStateList LoadColorStateList (string name, string kind = "color")
		{
			var file = FindFile (kind, name);
			if (file == null)
				return null;
			var document = XDocument.Load (file);
			var states = new List<int []> ();
			var colors = new List<int> ();
			foreach (var item in document.Root.Elements ()) {
				var colorText = (string) item.Attribute (XName.Get ("color", AndroidNamespace));
				if (colorText == null)
					continue;
				int color = colorText.StartsWith ("@", StringComparison.Ordinal)
					? GetColor (ResolveReference (colorText))
					: ParseColor (colorText);
				var alpha = (string) item.Attribute (XName.Get ("alpha", AndroidNamespace));
				if (alpha != null && float.TryParse (alpha, NumberStyles.Float, CultureInfo.InvariantCulture, out var a))
					color = (color & 0x00ffffff) | ((int) Math.Round (((color >> 24) & 0xff) * a) << 24);
				var set = new List<int> ();
				foreach (var attribute in item.Attributes ()) {
					if (attribute.Name.NamespaceName != AndroidNamespace || !attribute.Name.LocalName.StartsWith ("state_", StringComparison.Ordinal))
						continue;
					int state = StateId (attribute.Name.LocalName);
					if (state != 0)
						set.Add (string.Equals (attribute.Value, "true", StringComparison.OrdinalIgnoreCase) ? state : -state);
				}
				states.Add (set.ToArray ());
				colors.Add (color);
			}
			return new ColorStateList (states.ToArray (), colors.ToArray ());
		}

		static int StateId (string name)
		{
			switch (name) {
			case "state_pressed": return global::Android.Resource.Attribute.StatePressed;
			case "state_enabled": return global::Android.Resource.Attribute.StateEnabled;
			case "state_checked": return global::Android.Resource.Attribute.StateChecked;
			case "state_selected": return global::Android.Resource.Attribute.StateSelected;
			case "state_focused": return global::Android.Resource.Attribute.StateFocused;
			case "state_activated": return global::Android.Resource.Attribute.StateActivated;
			}
			return 0;
		}

		/// <summary>Parses #RGB, #ARGB, #RRGGBB and #AARRGGBB.</summary>
		internal static int ParseColor (string text)
		{
			text = text.Trim ();
			if (!text.StartsWith ("#", StringComparison.Ordinal))
				throw new ArgumentException ("Unknown color: " + text);
			var hex = text.Substring (1);
			if (hex.Length == 3 || hex.Length == 4)
				hex = string.Concat (hex.Select (c => new string (c, 2)));
			if (hex.Length == 6)
				hex = "ff" + hex;
			if (hex.Length != 8)
				throw new ArgumentException ("Unknown color: " + text);
			return unchecked ((int) uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}

		/// <summary>A dimension in pixels: dp/dip scale by density, sp by scaled density, pt/in/mm by dpi.</summary>
		internal static float ParseDimension (string text, global::Android.Util.DisplayMetrics metrics)
		{
			text = text.Trim ();
			int end = text.Length;
			while (end > 0 && char.IsLetter (text [end - 1]))
				end--;
			var unit = text.Substring (end);
			float number = float.Parse (text.Substring (0, end), NumberStyles.Float, CultureInfo.InvariantCulture);
			switch (unit) {
			case "dp":
			case "dip":
				return number * metrics.Density;
			case "sp":
				return number * metrics.ScaledDensity;
			case "pt":
				return number * metrics.Xdpi / 72f;
			case "in":
				return number * metrics.Xdpi;
			case "mm":
				return number * metrics.Xdpi / 25.4f;
			default:
				return number;
			}
		}

		internal static float GetDimension (int id, global::Android.Util.DisplayMetrics metrics)
		{
			var value = GetValue (id, "dimen");
			if (value == null)
				throw new Resources.NotFoundException ("Dimension resource ID #0x" + id.ToString ("x"));
			return ParseDimension (value, metrics);
		}
	}

	/// <summary>The device's data folder: SELVETOR_DEVICE_DIR when that variable is set, else selvetor-device in the temp folder.</summary>
	internal static class DeviceFolders
	{
		const string DeviceDirVariable = "SELVETOR_DEVICE_DIR";

		internal static string DataDirectory {
			get {
				var deviceDirectory = Environment.GetEnvironmentVariable (DeviceDirVariable);
				return string.IsNullOrWhiteSpace (deviceDirectory)
					? Path.Combine (Path.GetTempPath (), "selvetor-device")
					: deviceDirectory;
			}
		}

		/// <summary>A folder under the data folder, created when missing.</summary>
		internal static string Get (string name)
		{
			var path = Path.Combine (DataDirectory, name);
			System.IO.Directory.CreateDirectory (path);
			return path;
		}
	}
}
