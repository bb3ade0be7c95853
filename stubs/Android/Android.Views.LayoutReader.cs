// Stand-in for the Android platform (Mono.Android): layout inflation. A layout file's elements become views: framework
// tags (TextView, LinearLayout ...) and androidx / material class names map to the platform's classes, and the app's
// own widgets are found by class name among the loaded assemblies and made through their (Context, IAttributeSet)
// constructor, as Android does. <include>, <merge>, <fragment> and <requestFocus/> are understood.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
	public partial class InflateException : Java.Lang.RuntimeException
	{
		public InflateException (string message)
			: base (message)
		{
		}

		public InflateException (string message, Exception innerException)
			: this (message + ": " + innerException.Message)
		{
			Cause = innerException;
		}

		public Exception Cause { get; }
	}

	internal static class LayoutReader
	{
		static readonly object gate = new object ();
		static readonly Dictionary<string, Type> typesByTag = new Dictionary<string, Type> (StringComparer.Ordinal);
		static Dictionary<string, Type> viewTypesByName;
		static int indexedAssemblies;

		internal static View Inflate (Context context, int resource, ViewGroup root, bool attachToRoot)
		{
			if (!AppResources.TryGetName (resource, out var kind, out var name) || kind != "layout")
				throw new Resources.NotFoundException ("Resource ID #0x" + resource.ToString ("x") + " is not a layout");
			var file = AppResources.FindFile ("layout", name);
			if (file == null)
				throw new Resources.NotFoundException ("Layout file for layout/" + name + " not found in " + AppResources.Directory);
			XDocument document;
			try {
				document = XDocument.Load (file);
			} catch (System.Xml.XmlException e) {
				throw new InflateException ("Binary XML file layout/" + name + ".xml could not be read", e);
			}
			return Inflate (context, document, name, root, attachToRoot);
		}

		internal static View Inflate (Context context, XDocument document, string name, ViewGroup root, bool attachToRoot)
		{
			var element = document.Root;
			if (element.Name.LocalName == "merge") {
				if (root == null || !attachToRoot)
					throw new InflateException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren (context, element, root);
				return root;
			}
			var attrs = AttributesOf (element);
			var view = CreateView (context, TagOf (element), attrs, element.HasElements);
			ViewGroup.LayoutParams parameters = null;
			if (root != null) {
				parameters = root.GenerateLayoutParams (attrs);
				if (!attachToRoot)
					view.LayoutParameters = parameters;
			}
			InflateChildren (context, element, view as ViewGroup);
			view.FinishInflate ();
			if (root != null && attachToRoot) {
				root.AddView (view, parameters);
				return root;
			}
			return view;
		}

		static string TagOf (XElement element)
		{
			var tag = element.Name.LocalName;
			if (tag == "view")
				tag = (string) element.Attribute ("class") ?? "View";
			return tag;
		}

		static XmlAttributeSet AttributesOf (XElement element) =>
			new XmlAttributeSet (TagOf (element), element.Attributes ()
				.Where (a => !a.IsNamespaceDeclaration)
				.Select (a => (a.Name.NamespaceName.Length == 0 ? null : a.Name.NamespaceName, a.Name.LocalName, a.Value)));

		static void InflateChildren (Context context, XElement element, ViewGroup parent)
		{
			if (!element.HasElements)
				return;
			if (parent == null)
				throw new InflateException ("<" + TagOf (element) + "> has child views but is not a ViewGroup");
			View focusRequest = null;
			foreach (var child in element.Elements ()) {
				var tag = child.Name.LocalName;
				if (tag == "requestFocus") {
					focusRequest = parent;
					continue;
				}
				if (tag == "include") {
					Include (context, child, parent);
					continue;
				}
				var attrs = AttributesOf (child);
				if (tag == "fragment" || tag == "androidx.fragment.app.FragmentContainerView") {
					var fragmentClass = attrs.GetAttributeValue (AppResources.AndroidNamespace, "name") ?? attrs.GetAttributeValue (null, "class");
					if (fragmentClass != null) {
						var holder = AndroidX.Fragment.App.FragmentManager.InflateLayoutFragment (context, fragmentClass, attrs, parent);
						parent.AddView (holder, parent.GenerateLayoutParams (attrs));
						continue;
					}
				}
				var view = CreateView (context, TagOf (child), attrs, child.HasElements);
				var parameters = parent.GenerateLayoutParams (attrs);
				InflateChildren (context, child, view as ViewGroup);
				parent.AddView (view, parameters);
				view.FinishInflate ();
				if (child.Elements ().Any (e => e.Name.LocalName == "requestFocus"))
					focusRequest = view;
			}
			focusRequest?.RequestFocus ();
		}

		static void Include (Context context, XElement include, ViewGroup parent)
		{
			var layout = (string) include.Attribute ("layout");
			int id = AppResources.ResolveReference (layout);
			if (id == 0 || !AppResources.TryGetName (id, out _, out var name))
				throw new InflateException ("You must specify a valid layout reference. The layout ID " + layout + " is not valid.");
			var file = AppResources.FindFile ("layout", name);
			if (file == null)
				throw new Resources.NotFoundException ("Layout file for layout/" + name + " not found in " + AppResources.Directory);
			var included = XDocument.Load (file).Root;
			if (included.Name.LocalName == "merge") {
				InflateChildren (context, included, parent);
				return;
			}
			var includeAttrs = AttributesOf (include);
			var attrs = AttributesOf (included);
			var view = CreateView (context, TagOf (included), attrs, included.HasElements);
			ViewGroup.LayoutParams parameters;
			if (includeAttrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_width") != null
				&& includeAttrs.GetAttributeValue (AppResources.AndroidNamespace, "layout_height") != null)
				parameters = parent.GenerateLayoutParams (includeAttrs);
			else
				parameters = parent.GenerateLayoutParams (attrs);
			InflateChildren (context, included, view as ViewGroup);
			var idText = includeAttrs.GetAttributeValue (AppResources.AndroidNamespace, "id");
			if (idText != null)
				view.Id = AppResources.ResolveReference (idText);
			var visibility = includeAttrs.GetAttributeValue (AppResources.AndroidNamespace, "visibility");
			if (visibility != null)
				view.Visibility = LayoutAttributes.ParseVisibility (visibility);
			parent.AddView (view, parameters);
			view.FinishInflate ();
		}

		/// <summary>Makes the view for a tag through its (Context, IAttributeSet) constructor.</summary>
		internal static View CreateView (Context context, string tag, IAttributeSet attrs, bool hasChildren)
		{
			var type = FindViewType (tag);
			// An unknown tag becomes a FrameLayout when it has children, else a plain View;
			// Android throws InflateException for a class it cannot find.
			if (type == null)
				type = hasChildren ? typeof (Android.Widget.FrameLayout) : typeof (View);
			View view;
			try {
				var constructor = type.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new [] { typeof (Context), typeof (IAttributeSet) }, null);
				if (constructor != null) {
					view = (View) constructor.Invoke (new object [] { context, attrs });
				} else {
					// A view with only a (Context) constructor is still made here; Android
					// requires the (Context, AttributeSet) constructor and fails without it.
					constructor = type.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new [] { typeof (Context) }, null);
					if (constructor == null)
						throw new InflateException ("Binary XML file: Error inflating class " + tag + ": no (Context, IAttributeSet) constructor");
					view = (View) constructor.Invoke (new object [] { context });
				}
			} catch (TargetInvocationException e) {
				throw new InflateException ("Binary XML file: Error inflating class " + tag, e.InnerException ?? e);
			}
			if (view.LayoutTag == null)
				view.LayoutTag = tag;
			return view;
		}

		/// <summary>The view class a layout tag names, or null for one this device does not know.</summary>
		internal static Type FindViewType (string tag)
		{
			lock (gate) {
				if (typesByTag.TryGetValue (tag, out var cached))
					return cached;
				var type = Resolve (tag);
				typesByTag [tag] = type;
				return type;
			}
		}

		static Type Resolve (string tag)
		{
			var platform = typeof (View).Assembly;
			if (tag.IndexOf ('.') < 0) {
				foreach (var ns in new [] { "Android.Widget.", "Android.Webkit.", "Android.Views." }) {
					var type = platform.GetType (ns + tag, false);
					if (IsView (type))
						return type;
				}
				return FindByName ("android.widget." + tag) ?? FindByName ("android.webkit." + tag);
			}
			var found = FindByName (tag);
			if (found != null)
				return found;
			if (tag.StartsWith ("com.", StringComparison.Ordinal))
				found = FindByName (tag.Substring (4));
			if (found != null)
				return found;
			// AppCompat and Material versions of framework widgets: the framework widget.
			var simple = tag.Substring (tag.LastIndexOf ('.') + 1);
			foreach (var prefix in new [] { "AppCompat", "Material" }) {
				if (simple.StartsWith (prefix, StringComparison.Ordinal) && simple.Length > prefix.Length) {
					var type = platform.GetType ("Android.Widget." + simple.Substring (prefix.Length), false);
					if (IsView (type))
						return type;
				}
			}
			return null;
		}

		static bool IsView (Type type) => type != null && typeof (View).IsAssignableFrom (type) && !type.IsAbstract;

		/// <summary>A view class by full name, compared without case, among the loaded assemblies.</summary>
		static Type FindByName (string fullName)
		{
			var assemblies = AppDomain.CurrentDomain.GetAssemblies ();
			if (viewTypesByName == null || assemblies.Length != indexedAssemblies) {
				// Matching ignores case here, while Android matches class names in layouts with
				// case.
				var index = new Dictionary<string, Type> (StringComparer.OrdinalIgnoreCase);
				foreach (var assembly in assemblies) {
					var assemblyName = assembly.GetName ().Name ?? "";
					if (assembly.IsDynamic || assemblyName.StartsWith ("System", StringComparison.Ordinal) || assemblyName.StartsWith ("Microsoft.", StringComparison.Ordinal) || assemblyName == "mscorlib" || assemblyName == "netstandard")
						continue;
					Type [] types;
					try {
						types = assembly.GetTypes ();
					} catch (ReflectionTypeLoadException e) {
						types = e.Types.Where (t => t != null).ToArray ();
					}
					foreach (var type in types) {
						if (type.FullName != null && IsView (type))
							index [type.FullName.Replace ('+', '.')] = type;
					}
				}
				viewTypesByName = index;
				indexedAssemblies = assemblies.Length;
			}
			return viewTypesByName.TryGetValue (fullName, out var found) ? found : null;
		}
	}

	/// <summary>Reading attribute values of layout files.</summary>
	internal static class LayoutAttributes
	{
		internal static void SourceTag (View view, IAttributeSet attrs)
		{
			if (attrs is XmlAttributeSet xml)
				view.LayoutTag = xml.Tag;
		}

		internal static ViewStates ParseVisibility (string text)
		{
			switch (text) {
			case "invisible":
				return ViewStates.Invisible;
			case "gone":
				return ViewStates.Gone;
			default:
				return ViewStates.Visible;
			}
		}

		/// <summary>The text of a text attribute: a @string reference resolved, escapes undone.</summary>
		internal static string ResolveText (string text)
		{
			if (text == null)
				return null;
			if (text.StartsWith ("@string/", StringComparison.Ordinal) || text.StartsWith ("@android:string/", StringComparison.Ordinal)) {
				int id = AppResources.ResolveReference (text);
				return id == 0 ? text : AppResources.GetString (id);
			}
			if (text.StartsWith ("\\@", StringComparison.Ordinal))
				text = text.Substring (1);
			return text.Replace ("\\n", "\n").Replace ("\\'", "'").Replace ("\\\"", "\"");
		}

		internal static Drawable ParseDrawable (string text)
		{
			if (string.IsNullOrEmpty (text) || text == "@null")
				return null;
			if (text.StartsWith ("#", StringComparison.Ordinal))
				return new ColorDrawable (new Color (AppResources.ParseColor (text)));
			// Theme attributes give no drawable here; Android resolves them against the current
			// theme.
			if (text.StartsWith ("?", StringComparison.Ordinal))
				return null;
			int id = AppResources.ResolveReference (text);
			return id == 0 ? null : Drawable.FromResource (id);
		}

		internal static int ParseSize (string text)
		{
			switch (text) {
			// A missing size counts as wrap_content here; Android throws, asking for the
			// layout_width or layout_height attribute.
			case null:
			case "wrap_content":
				return ViewGroup.LayoutParams.WrapContent;
			case "match_parent":
			case "fill_parent":
				return ViewGroup.LayoutParams.MatchParent;
			default:
				return ParsePixels (text, ViewGroup.LayoutParams.WrapContent);
			}
		}

		/// <summary>A dimension ("16dp", "@dimen/x") in pixels, or defaultValue when there is none.</summary>
		internal static int ParsePixels (string text, int defaultValue)
		{
			if (string.IsNullOrEmpty (text))
				return defaultValue;
			var metrics = DisplayMetrics.Device ();
			// Unreadable text or a missing resource gives defaultValue here, where Android throws.
			try {
				float value = text.StartsWith ("@", StringComparison.Ordinal)
					? AppResources.GetDimension (AppResources.ResolveReference (text), metrics)
					: AppResources.ParseDimension (text, metrics);
				return (int) Math.Round (value);
			} catch (FormatException) {
				return defaultValue;
			} catch (Resources.NotFoundException) {
				return defaultValue;
			}
		}

		internal static int ParseColor (string text)
		{
			if (text.StartsWith ("@", StringComparison.Ordinal))
				return AppResources.GetColor (AppResources.ResolveReference (text));
			return AppResources.ParseColor (text);
		}

		internal static GravityFlags ParseGravity (string text)
		{
			if (string.IsNullOrEmpty (text))
				return GravityFlags.NoGravity;
			GravityFlags result = GravityFlags.NoGravity;
			foreach (var part in text.Split ('|')) {
				switch (part.Trim ()) {
				case "top": result |= GravityFlags.Top; break;
				case "bottom": result |= GravityFlags.Bottom; break;
				case "left": result |= GravityFlags.Left; break;
				case "right": result |= GravityFlags.Right; break;
				case "start": result |= GravityFlags.Start; break;
				case "end": result |= GravityFlags.End; break;
				case "center": result |= GravityFlags.Center; break;
				case "center_vertical": result |= GravityFlags.CenterVertical; break;
				case "center_horizontal": result |= GravityFlags.CenterHorizontal; break;
				case "fill": result |= GravityFlags.Fill; break;
				case "fill_vertical": result |= GravityFlags.FillVertical; break;
				case "fill_horizontal": result |= GravityFlags.FillHorizontal; break;
				}
			}
			return result;
		}
	}
}
