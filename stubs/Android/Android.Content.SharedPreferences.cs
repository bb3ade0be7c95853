// Stand-in for the Android platform (Mono.Android): shared preferences. Each named store is one XML file, in the
// format Android uses, under shared_prefs/ in the device's data folder; one instance per name for the process.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/SharedPreferences", DoNotGenerateAcw = true)]
	public partial interface ISharedPreferences : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		IDictionary<string, object> All { get; }

		bool Contains (string key);

		ISharedPreferencesEditor Edit ();

		bool GetBoolean (string key, bool defValue);

		float GetFloat (string key, float defValue);

		int GetInt (string key, int defValue);

		long GetLong (string key, long defValue);

		string GetString (string key, string defValue);

		ICollection<string> GetStringSet (string key, ICollection<string> defValues);

		void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);

		void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	[Register ("android/content/SharedPreferences$Editor", DoNotGenerateAcw = true)]
	public partial interface ISharedPreferencesEditor : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void Apply ();

		ISharedPreferencesEditor Clear ();

		bool Commit ();

		ISharedPreferencesEditor PutBoolean (string key, bool value);

		ISharedPreferencesEditor PutFloat (string key, float value);

		ISharedPreferencesEditor PutInt (string key, int value);

		ISharedPreferencesEditor PutLong (string key, long value);

		ISharedPreferencesEditor PutString (string key, string value);

		ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values);

		ISharedPreferencesEditor Remove (string key);
	}

	[Register ("android/content/SharedPreferences$OnSharedPreferenceChangeListener", DoNotGenerateAcw = true)]
	public partial interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnSharedPreferenceChanged (ISharedPreferences sharedPreferences, string key);
	}

	/// <summary>One named preference store, kept in DataDirectory/shared_prefs/NAME.xml.</summary>
	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> stores = new Dictionary<string, SharedPreferences> (StringComparer.Ordinal);

		readonly object gate = new object ();
		readonly string path;
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener> ();
		Dictionary<string, object> values;

		SharedPreferences (string path)
		{
			this.path = path;
			values = Read (path);
		}

		internal static ISharedPreferences Get (string name)
		{
			name = string.IsNullOrEmpty (name) ? "null" : name;
			var path = Path.Combine (DeviceFolders.Get ("shared_prefs"), name + ".xml");
			lock (stores) {
				if (!stores.TryGetValue (path, out var store))
					stores [path] = store = new SharedPreferences (path);
				return store;
			}
		}

		public IDictionary<string, object> All {
			get {
				lock (gate)
					return new Dictionary<string, object> (values);
			}
		}

		public bool Contains (string key)
		{
			lock (gate)
				return key != null && values.ContainsKey (key);
		}

		public ISharedPreferencesEditor Edit () => new Editor (this);

		T Get<T> (string key, T defValue)
		{
			lock (gate) {
				if (key == null || !values.TryGetValue (key, out var value))
					return defValue;
				if (value is T typed)
					return typed;
				throw new Java.Lang.ClassCastException (value.GetType ().Name + " cannot be cast to " + typeof (T).Name);
			}
		}

		public bool GetBoolean (string key, bool defValue) => Get (key, defValue);

		public float GetFloat (string key, float defValue) => Get (key, defValue);

		public int GetInt (string key, int defValue) => Get (key, defValue);

		public long GetLong (string key, long defValue) => Get (key, defValue);

		public string GetString (string key, string defValue) => Get (key, defValue);

		public ICollection<string> GetStringSet (string key, ICollection<string> defValues)
		{
			var set = Get<HashSet<string>> (key, null);
			return set == null ? defValues : new HashSet<string> (set);
		}

		public void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			lock (gate) {
				// The listener is held by a strong reference until it is unregistered, unlike
				// Android, which keeps listeners weakly so an unreferenced one can be collected.
				if (listener != null && !listeners.Contains (listener))
					listeners.Add (listener);
			}
		}

		public void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			lock (gate)
				listeners.Remove (listener);
		}

		/// <summary>Applies an editor's changes (clear first, then puts and removes), writes the file and tells the listeners.</summary>
		bool Apply (bool clear, Dictionary<string, object> changes)
		{
			var changed = new List<string> ();
			List<ISharedPreferencesOnSharedPreferenceChangeListener> toTell;
			lock (gate) {
				if (clear && values.Count > 0) {
					values.Clear ();
				}
				foreach (var change in changes) {
					if (change.Value == null) {
						if (values.Remove (change.Key))
							changed.Add (change.Key);
					} else if (!values.TryGetValue (change.Key, out var old) || !ValueEquals (old, change.Value)) {
						values [change.Key] = change.Value;
						changed.Add (change.Key);
					}
				}
				Write ();
				toTell = listeners.ToList ();
			}
			// Listeners run on the committing thread, unlike Android, which posts the calls to the
			// main thread.
			foreach (var key in changed)
				foreach (var listener in toTell)
					listener.OnSharedPreferenceChanged (this, key);
			// Commit here never returns false: a failed write throws out of Save or File.Move
			// instead, unlike Android, which returns false when the write fails.
			return true;
		}

		static bool ValueEquals (object a, object b)
		{
			if (a is HashSet<string> setA && b is HashSet<string> setB)
				return setA.SetEquals (setB);
			return Equals (a, b);
		}

		static Dictionary<string, object> Read (string path)
		{
			var result = new Dictionary<string, object> (StringComparer.Ordinal);
			if (!File.Exists (path))
				return result;
			XDocument document;
			try {
				document = XDocument.Load (path);
			} catch (Exception) {
				return result;
			}
			foreach (var element in document.Root?.Elements () ?? Enumerable.Empty<XElement> ()) {
				var name = (string) element.Attribute ("name");
				if (name == null)
					continue;
				var text = (string) element.Attribute ("value");
				switch (element.Name.LocalName) {
				case "string":
					result [name] = element.Value;
					break;
				case "boolean":
					result [name] = string.Equals (text, "true", StringComparison.OrdinalIgnoreCase);
					break;
				case "int":
					result [name] = int.Parse (text, CultureInfo.InvariantCulture);
					break;
				case "long":
					result [name] = long.Parse (text, CultureInfo.InvariantCulture);
					break;
				case "float":
					result [name] = float.Parse (text, CultureInfo.InvariantCulture);
					break;
				case "set":
					result [name] = new HashSet<string> (element.Elements ("string").Select (e => e.Value));
					break;
				}
			}
			return result;
		}

		void Write ()
		{
			var map = new XElement ("map");
			foreach (var entry in values.OrderBy (e => e.Key, StringComparer.Ordinal)) {
				switch (entry.Value) {
				case string text:
					map.Add (new XElement ("string", new XAttribute ("name", entry.Key), text));
					break;
				case bool flag:
					map.Add (new XElement ("boolean", new XAttribute ("name", entry.Key), new XAttribute ("value", flag ? "true" : "false")));
					break;
				case int number:
					map.Add (new XElement ("int", new XAttribute ("name", entry.Key), new XAttribute ("value", number.ToString (CultureInfo.InvariantCulture))));
					break;
				case long number:
					map.Add (new XElement ("long", new XAttribute ("name", entry.Key), new XAttribute ("value", number.ToString (CultureInfo.InvariantCulture))));
					break;
				case float number:
					map.Add (new XElement ("float", new XAttribute ("name", entry.Key), new XAttribute ("value", number.ToString ("R", CultureInfo.InvariantCulture))));
					break;
				case HashSet<string> set:
					map.Add (new XElement ("set", new XAttribute ("name", entry.Key), set.Select (s => new XElement ("string", s))));
					break;
				}
			}
			var temporary = path + ".tmp";
			new XDocument (new XDeclaration ("1.0", "utf-8", "yes"), map).Save (temporary);
			File.Move (temporary, path, true);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences store;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> (StringComparer.Ordinal);
			bool clear;

			internal Editor (SharedPreferences store) => this.store = store;

			ISharedPreferencesEditor Put (string key, object value)
			{
				changes [key ?? "null"] = value;
				return this;
			}

			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);

			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);

			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);

			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);

			/// <summary>A null value removes the key, as on Android.</summary>
			public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);

			public ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values) => Put (key, values == null ? null : new HashSet<string> (values));

			public ISharedPreferencesEditor Remove (string key) => Put (key, null);

			public ISharedPreferencesEditor Clear ()
			{
				clear = true;
				return this;
			}

			public bool Commit ()
			{
				var result = store.Apply (clear, new Dictionary<string, object> (changes));
				changes.Clear ();
				clear = false;
				return result;
			}

			/// <summary>
			/// Apply here writes the file and notifies listeners on the calling thread before it
			/// returns, unlike Android, where apply returns at once and writes to disk in the
			/// background.
			/// </summary>
			public void Apply () => Commit ();
		}
	}
}
