// Stand-in for the Android platform (Mono.Android): Android.OS. Bundle is a typed key-value map; Handler and Looper
// post to the device's UI loop (Android.App.UiLoop); Build describes the stand-in device.

using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		Base = 1,
		Donut = 4,
		Gingerbread = 9,
		IceCreamSandwich = 14,
		JellyBean = 16,
		JellyBeanMr1 = 17,
		JellyBeanMr2 = 18,
		Kitkat = 19,
		KitkatWatch = 20,
		Lollipop = 21,
		LollipopMr1 = 22,
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		OMr1 = 27,
		P = 28,
		Pie = 28,
		Q = 29,
		R = 30,
		S = 31,
		SV2 = 32,
		Tiramisu = 33,
		UpsideDownCake = 34,
		VanillaIceCream = 35,
		CurDevelopment = 10000,
	}

	/// <summary>The stand-in device: a phone on API level 34.</summary>
	[Register ("android/os/Build", DoNotGenerateAcw = true)]
	public partial class Build : Java.Lang.Object
	{
		public static string Brand => "selvetor";

		public static string Device => "stand-in";

		public static string Manufacturer => "SelveTor";

		public static string Model => "SelveTor stand-in device";

		public static string Product => "stand-in";

		public static string Hardware => "stand-in";

		public static string Fingerprint => "selvetor/stand-in/stand-in:14/1/1:user/release-keys";

		public static string Serial => "unknown";

		[Register ("android/os/Build$VERSION", DoNotGenerateAcw = true)]
		public partial class VERSION : Java.Lang.Object
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;

			public static string Release => "14";

			public static string Sdk => "34";

			public static string Codename => "REL";

			public static string Incremental => "1";
		}

		[Register ("android/os/Build$VERSION_CODES", DoNotGenerateAcw = true)]
		public partial class VERSION_CODES : Java.Lang.Object
		{
			public const int M = 23;
			public const int N = 24;
			public const int O = 26;
			public const int P = 28;
			public const int Q = 29;
			public const int R = 30;
			public const int S = 31;
			public const int Tiramisu = 33;
		}
	}

	public partial interface IParcelable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	/// <summary>A typed key-value map, as carried by intents, fragments' arguments and saved state.</summary>
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed partial class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> (StringComparer.Ordinal);

		public Bundle ()
		{
		}

		public Bundle (Bundle b)
		{
			if (b != null)
				PutAll (b);
		}

		/// <summary>
		/// Android gives one shared bundle that cannot be changed; here each read gives a new,
		/// writable one.
		/// </summary>
		public static Bundle Empty => new Bundle ();

		public int Size () => values.Count;

		public bool IsEmpty => values.Count == 0;

		public ICollection<string> KeySet () => new List<string> (values.Keys);

		public bool ContainsKey (string key) => key != null && values.ContainsKey (key);

		public void Remove (string key)
		{
			if (key != null)
				values.Remove (key);
		}

		public void Clear () => values.Clear ();

		public void PutAll (Bundle bundle)
		{
			foreach (var entry in bundle.values)
				values [entry.Key] = entry.Value;
		}

		/// <summary>
		/// A null key is stored under the empty string here, so it clashes with that key; Android
		/// keeps null as a key of its own.
		/// </summary>
		void Put (string key, object value) => values [key ?? string.Empty] = value;

		/// <summary>The value of key when it has type T, else defaultValue (as Android answers a value of another type).</summary>
		T Get<T> (string key, T defaultValue)
		{
			if (key != null && values.TryGetValue (key, out var value) && value is T typed)
				return typed;
			return defaultValue;
		}

		/// <summary>Any value stored under key.</summary>
		public Java.Lang.Object Get (string key)
		{
			if (key == null || !values.TryGetValue (key, out var value) || value == null)
				return null;
			return value as Java.Lang.Object ?? new BoxedValue (value);
		}

		internal object GetRaw (string key) => key != null && values.TryGetValue (key, out var value) ? value : null;

		internal IEnumerable<KeyValuePair<string, object>> Entries => values;

		public void PutString (string key, string value) => Put (key, value);

		public string GetString (string key) => Get<string> (key, null);

		public string GetString (string key, string defaultValue) => GetRaw (key) is string value ? value : defaultValue;

		public void PutCharSequence (string key, Java.Lang.ICharSequence value) => Put (key, value?.ToString ());

		public string GetCharSequence (string key) => GetString (key);

		public void PutInt (string key, int value) => Put (key, value);

		public int GetInt (string key) => Get (key, 0);

		public int GetInt (string key, int defaultValue) => Get (key, defaultValue);

		public void PutLong (string key, long value) => Put (key, value);

		public long GetLong (string key) => Get (key, 0L);

		public long GetLong (string key, long defaultValue) => Get (key, defaultValue);

		public void PutBoolean (string key, bool value) => Put (key, value);

		public bool GetBoolean (string key) => Get (key, false);

		public bool GetBoolean (string key, bool defaultValue) => Get (key, defaultValue);

		public void PutDouble (string key, double value) => Put (key, value);

		public double GetDouble (string key) => Get (key, 0.0);

		public double GetDouble (string key, double defaultValue) => Get (key, defaultValue);

		public void PutFloat (string key, float value) => Put (key, value);

		public float GetFloat (string key) => Get (key, 0f);

		public float GetFloat (string key, float defaultValue) => Get (key, defaultValue);

		public void PutByteArray (string key, byte [] value) => Put (key, value);

		public byte [] GetByteArray (string key) => Get<byte []> (key, null);

		public void PutIntArray (string key, int [] value) => Put (key, value);

		public int [] GetIntArray (string key) => Get<int []> (key, null);

		public void PutStringArray (string key, string [] value) => Put (key, value);

		public string [] GetStringArray (string key) => Get<string []> (key, null);

		public void PutStringArrayList (string key, IList<string> value) => Put (key, value == null ? null : new List<string> (value));

		public IList<string> GetStringArrayList (string key) => Get<IList<string>> (key, null);

		public void PutIntegerArrayList (string key, IList<Java.Lang.Integer> value) => Put (key, value);

		public void PutBundle (string key, Bundle value) => Put (key, value);

		public Bundle GetBundle (string key) => Get<Bundle> (key, null);

		public void PutParcelable (string key, IParcelable value) => Put (key, value);

		public Java.Lang.Object GetParcelable (string key) => Get<IParcelable> (key, null) as Java.Lang.Object;

		public void PutSerializable (string key, Java.IO.ISerializable value) => Put (key, value);

		public Java.IO.ISerializable GetSerializable (string key) => Get<Java.IO.ISerializable> (key, null);

		public override string ToString () => "Bundle[" + string.Join (", ", EntryTexts ()) + "]";

		IEnumerable<string> EntryTexts ()
		{
			foreach (var entry in values)
				yield return entry.Key + "=" + (entry.Value is Array array ? "[" + string.Join (", ", EntryItems (array)) + "]" : entry.Value?.ToString () ?? "null");
		}

		static IEnumerable<string> EntryItems (Array array)
		{
			foreach (var item in array)
				yield return item?.ToString () ?? "null";
		}

		/// <summary>A managed value handed out as a Java object.</summary>
		sealed class BoxedValue : Java.Lang.Object
		{
			readonly object value;

			internal BoxedValue (object value) => this.value = value;

			public override string ToString () => value.ToString ();

			public override bool Equals (object obj) => obj is BoxedValue other ? Equals (other.value, value) : Equals (obj, value);

			public override int GetHashCode () => value.GetHashCode ();
		}
	}

	/// <summary>The device's storage: the shared storage is a folder in the device's data folder, always mounted.</summary>
	[Register ("android/os/Environment", DoNotGenerateAcw = true)]
	public partial class Environment : Java.Lang.Object
	{
		public const string MediaMounted = "mounted";
		public const string MediaUnmounted = "unmounted";
		public static string DirectoryDownloads => "Download";
		public static string DirectoryPictures => "Pictures";
		public static string DirectoryDocuments => "Documents";
		public static string DirectoryDcim => "DCIM";

		public static string ExternalStorageState => MediaMounted;

		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File (Android.Content.Res.DeviceFolders.Get ("storage"));

		public static Java.IO.File GetExternalStoragePublicDirectory (string type) => new Java.IO.File (Android.Content.Res.DeviceFolders.Get (System.IO.Path.Combine ("storage", type ?? "")));

		public static Java.IO.File DataDirectory => new Java.IO.File (Android.Content.Res.DeviceFolders.DataDirectory);
	}

	/// <summary>The device's power state: plugged in, not saving power.</summary>
	[Register ("android/os/PowerManager", DoNotGenerateAcw = true)]
	public sealed partial class PowerManager : Java.Lang.Object
	{
		internal PowerManager ()
		{
		}

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void RegisterService () => Android.Content.Context.SystemServiceFactories [Android.Content.Context.PowerService] = context => new PowerManager ();

		public bool IsPowerSaveMode => false;

		public bool IsInteractive => true;

		public bool IsDeviceIdleMode => false;

		public bool IsIgnoringBatteryOptimizations (string packageName) => false;
	}

	/// <summary>The device's main looper: its queue is the UI loop.</summary>
	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed partial class Looper : Java.Lang.Object
	{
		static readonly Looper main = new Looper ();

		Looper ()
		{
		}

		public static Looper MainLooper => main;

		/// <summary>The looper of the calling thread: the main looper on the main thread, else none.</summary>
		public static Looper MyLooper () => UiLoop.IsOnLoopThread ? main : null;

		/// <summary>
		/// Does nothing here, so MyLooper stays null on any thread but the loop's; on Android it
		/// gives the thread a looper of its own.
		/// </summary>
		public static void Prepare ()
		{
		}

		public bool IsCurrentThread => this == main && UiLoop.IsOnLoopThread;

		public void Quit ()
		{
		}
	}

	/// <summary>Posts work to the UI loop, now or after a delay; work of a handler can be taken back before it runs.</summary>
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public partial class Handler : Java.Lang.Object
	{
		public Handler ()
		{
			// Android throws when the calling thread has no looper; here every handler posts to
			// the UI loop.
			Looper = Looper.MainLooper;
		}

		public Handler (Looper looper)
		{
			// A null looper falls back to the main one here; Android throws.
			Looper = looper ?? Looper.MainLooper;
		}

		protected Handler (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			Looper = Looper.MainLooper;
		}

		public Looper Looper { get; }

		public bool Post (Action action)
		{
			UiLoop.Enqueue (action, TimeSpan.Zero, this, action);
			return true;
		}

		public bool Post (Java.Lang.IRunnable r)
		{
			UiLoop.Enqueue (r.Run, TimeSpan.Zero, this, r);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			UiLoop.Enqueue (action, TimeSpan.FromMilliseconds (delayMillis), this, action);
			return true;
		}

		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis)
		{
			UiLoop.Enqueue (r.Run, TimeSpan.FromMilliseconds (delayMillis), this, r);
			return true;
		}

		/// <summary>
		/// Queued at the back like Post here; Android runs it ahead of waiting work.
		/// </summary>
		public bool PostAtFrontOfQueue (Action action) => Post (action);

		public void RemoveCallbacks (Action action) => UiLoop.Remove (this, action);

		public void RemoveCallbacks (Java.Lang.IRunnable r) => UiLoop.Remove (this, r);

		/// <summary>With a null token, removes every callback and message of this handler.</summary>
		public void RemoveCallbacksAndMessages (Java.Lang.Object token) => UiLoop.Remove (this, token);

		public bool HasCallbacks (Java.Lang.IRunnable r) => UiLoop.Has (this, r);
	}

	/// <summary>Counts down on the UI loop, calling OnTick every interval and OnFinish at the end.</summary>
	[Register ("android/os/CountDownTimer", DoNotGenerateAcw = true)]
	public abstract partial class CountDownTimer : Java.Lang.Object
	{
		readonly long millisInFuture;
		readonly long countDownInterval;
		DateTime stopAt;
		bool cancelled;
		int generation;

		protected CountDownTimer (long millisInFuture, long countDownInterval)
		{
			this.millisInFuture = millisInFuture;
			this.countDownInterval = countDownInterval;
		}

		protected CountDownTimer (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public abstract void OnTick (long millisUntilFinished);

		public abstract void OnFinish ();

		public CountDownTimer Start ()
		{
			lock (this) {
				cancelled = false;
				generation++;
				if (millisInFuture <= 0) {
					OnFinish ();
					return this;
				}
				stopAt = DateTime.UtcNow.AddMilliseconds (millisInFuture);
				int current = generation;
				UiLoop.Enqueue (() => Tick (current), TimeSpan.Zero, this, null);
			}
			return this;
		}

		public void Cancel ()
		{
			lock (this) {
				cancelled = true;
				UiLoop.Remove (this, null);
			}
		}

		void Tick (int current)
		{
			if (cancelled || current != generation)
				return;
			var left = (long) (stopAt - DateTime.UtcNow).TotalMilliseconds;
			if (left <= 0) {
				OnFinish ();
				return;
			}
			OnTick (left);
			if (cancelled || current != generation)
				return;
			var delay = Math.Min (left, Math.Max (1, countDownInterval));
			UiLoop.Enqueue (() => Tick (current), TimeSpan.FromMilliseconds (delay), this, null);
		}
	}
}
