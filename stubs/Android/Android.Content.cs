// Stand-in for the Android platform (Mono.Android): Android.Content. Context gives the app its resources, package,
// system services and shared preferences (a file per name in the device's data folder); StartActivity hands the
// intent to the device's activity stack (Android.App.ActivityStack); broadcasts reach receivers registered here.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
	public enum FileCreationMode
	{
		Private = 0,
		WorldReadable = 1,
		WorldWriteable = 2,
		Append = 32768,
		MultiProcess = 4,
	}

	/// <summary>The app's environment; Application and Activity are contexts.</summary>
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object
	{
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string WindowService = "window";
		public const string ClipboardService = "clipboard";
		public const string ConnectivityService = "connectivity";
		public const string LocationService = "location";
		public const string PowerService = "power";
		public const string NotificationService = "notification";
		public const string ActivityService = "activity";
		public const string AccessibilityService = "accessibility";
		public const string VibratorService = "vibrator";
		public const string AudioService = "audio";
		public const string TelephonyService = "phone";
		public const string CameraService = "camera";
		public const string BiometricService = "biometric";

		/// <summary>Makers of system services by name; parts of the platform that have a service add theirs here.</summary>
		internal static readonly Dictionary<string, Func<Context, Java.Lang.Object>> SystemServiceFactories = new Dictionary<string, Func<Context, Java.Lang.Object>> (StringComparer.Ordinal) {
			{ LayoutInflaterService, c => Android.Views.LayoutInflater.From (c) },
			{ InputMethodService, c => Android.Views.InputMethods.InputMethodManager.Instance },
			{ ClipboardService, c => new ClipboardManager () },
		};

		static readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object> (StringComparer.Ordinal);

		static Resources resources;

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public virtual Context ApplicationContext => Application.Context;

		public virtual Resources Resources => resources ?? (resources = new Resources ());

		public virtual AssetManager Assets => Resources.Assets;

		/// <summary>
		/// A new theme is made on every call, unlike Android, which returns the same theme object
		/// for a context.
		/// </summary>
		public virtual Resources.Theme Theme => Resources.NewTheme ();

		public virtual string PackageName => AppManifest.PackageName;

		public virtual PackageManager PackageManager => PackageManager.Instance;

		public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName, DataDir = DeviceFolders.DataDirectory };

		public virtual ContentResolver ContentResolver => ContentResolver.Instance;

		public virtual Java.IO.File FilesDir => new Java.IO.File (DeviceFolders.Get ("files"));

		public virtual Java.IO.File CacheDir => new Java.IO.File (DeviceFolders.Get ("cache"));

		public virtual Java.IO.File DataDir => new Java.IO.File (DeviceFolders.DataDirectory);

		public virtual Java.IO.File ExternalCacheDir => new Java.IO.File (DeviceFolders.Get ("external-cache"));

		public virtual Java.IO.File [] GetExternalCacheDirs () => new [] { ExternalCacheDir };

		public virtual Java.IO.File GetExternalFilesDir (string type) => new Java.IO.File (DeviceFolders.Get (type == null ? "external-files" : Path.Combine ("external-files", type)));

		/// <summary>
		/// The mode is ignored, and the folder's name is "app_" followed by the given name.
		/// </summary>
		public virtual Java.IO.File GetDir (string name, FileCreationMode mode) => new Java.IO.File (DeviceFolders.Get ("app_" + name));

		public virtual Java.IO.File GetDatabasePath (string name) => new Java.IO.File (Path.Combine (DeviceFolders.Get ("databases"), name));

		public virtual string GetString (int resId) => Resources.GetString (resId);

		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);

		public string GetText (int resId) => Resources.GetString (resId);

		public Java.Lang.ICharSequence GetTextFormatted (int resId) => Resources.GetTextFormatted (resId);

		public Android.Graphics.Color GetColor (int id) => Resources.GetColor (id, null);

		public ColorStateList GetColorStateList (int id) => Resources.GetColorStateList (id, null);

		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => Resources.GetDrawable (id, null);

		public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs) => new TypedArray (set, attrs);

		/// <summary>
		/// defStyleAttr and defStyleRes are ignored, unlike Android, which falls back to them for
		/// attributes the set does not give.
		/// </summary>
		public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes) => new TypedArray (set, attrs);

		public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray (null, attrs);

		/// <summary>
		/// The style resource resid is ignored, unlike Android, which reads the attributes from
		/// that style.
		/// </summary>
		public TypedArray ObtainStyledAttributes (int resid, int [] attrs) => new TypedArray (null, attrs);

		/// <summary>The system service of that name, one instance for the process; null for a service this device lacks.</summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			if (name == null)
				return null;
			if (name == LayoutInflaterService)
				return Android.Views.LayoutInflater.From (this);
			lock (systemServices) {
				if (systemServices.TryGetValue (name, out var service))
					return service;
				if (!SystemServiceFactories.TryGetValue (name, out var factory))
					return null;
				service = factory (this);
				systemServices [name] = service;
				return service;
			}
		}

		public Java.Lang.Object GetSystemService (Java.Lang.Class serviceClass)
		{
			lock (systemServices) {
				foreach (var service in systemServices.Values)
					if (serviceClass?.Type != null && serviceClass.Type.IsInstanceOfType (service))
						return service;
			}
			foreach (var name in SystemServiceFactories.Keys.ToList ()) {
				var service = GetSystemService (name);
				if (serviceClass?.Type != null && serviceClass.Type.IsInstanceOfType (service))
					return service;
			}
			return null;
		}

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Get (name);

		public virtual void StartActivity (Intent intent) => StartActivity (intent, null);

		public virtual void StartActivity (Intent intent, Bundle options) => ActivityStack.Start (this, intent, -1, options);

		public void StartActivity (Type type) => StartActivity (new Intent (this, type));

		public virtual void StartActivities (Intent [] intents)
		{
			foreach (var intent in intents)
				StartActivity (intent);
		}

		/// <summary>A service of the app is made and started on the UI loop; an intent for another app's is recorded.</summary>
		public virtual ComponentName StartService (Intent service)
		{
			var type = service?.ComponentType;
			if (type != null && typeof (Android.App.Service).IsAssignableFrom (type) && !type.IsAbstract) {
				UiLoop.Post (() => Android.App.Service.Start (type, service));
				return service.Component;
			}
			ActivityStack.RecordService (service);
			return service?.Component;
		}

		/// <summary>
		/// This always returns false and stops nothing, unlike Android, which stops a running
		/// service and returns true.
		/// </summary>
		public virtual bool StopService (Intent service) => false;

		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => BroadcastReceiver.Register (this, receiver, filter);

		/// <summary>
		/// The flags are dropped, unlike Android, which uses them to set whether other apps may
		/// send to the receiver.
		/// </summary>
		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter, ActivityFlags flags) => RegisterReceiver (receiver, filter);

		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags) => RegisterReceiver (receiver, filter);

		public virtual void UnregisterReceiver (BroadcastReceiver receiver) => BroadcastReceiver.Unregister (receiver);

		public virtual void SendBroadcast (Intent intent) => BroadcastReceiver.Send (this, intent);

		public virtual Permission CheckSelfPermission (string permission) => PackageManager.CheckPermission (permission, PackageName);

		public virtual Permission CheckCallingOrSelfPermission (string permission) => CheckSelfPermission (permission);

		public virtual Stream OpenFileInput (string name) => File.OpenRead (Path.Combine (DeviceFolders.Get ("files"), name));

		public virtual Stream OpenFileOutput (string name, FileCreationMode mode)
		{
			var path = Path.Combine (DeviceFolders.Get ("files"), name);
			// Only the Append flag is read, and the other modes change nothing.
			return (mode & FileCreationMode.Append) != 0 ? new FileStream (path, FileMode.Append) : File.Create (path);
		}

		public virtual bool DeleteFile (string name)
		{
			var path = Path.Combine (DeviceFolders.Get ("files"), name);
			if (!File.Exists (path))
				return false;
			File.Delete (path);
			return true;
		}

		/// <summary>
		/// The configuration is ignored and the same context is returned, unlike Android, which
		/// returns a new context with the overridden configuration.
		/// </summary>
		public virtual Context CreateConfigurationContext (Configuration overrideConfiguration) => this;
	}

	public enum ReceiverFlags
	{
		Exported = 2,
		NotExported = 4,
		VisibleToInstantApps = 1,
	}

	/// <summary>A context that hands every call to another one.</summary>
	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public partial class ContextWrapper : Context
	{
		Context baseContext;

		public ContextWrapper (Context @base) => baseContext = @base;

		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Context BaseContext => baseContext;

		protected virtual void AttachBaseContext (Context @base) => baseContext = @base;
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 1,
		GrantWriteUriPermission = 2,
		FromBackground = 4,
		DebugLogResolution = 8,
		ExcludeStoppedPackages = 16,
		IncludeStoppedPackages = 32,
		GrantPersistableUriPermission = 64,
		GrantPrefixUriPermission = 128,
		RequireNonBrowser = 1024,
		RequireDefault = 512,
		MatchExternal = 2048,
		LaunchAdjacent = 4096,
		RetainInRecents = 8192,
		TaskOnHome = 16384,
		ClearTask = 32768,
		NoAnimation = 65536,
		ReorderToFront = 131072,
		NoUserAction = 262144,
		PreviousIsTop = 16777216,
		ResetTaskIfNeeded = 2097152,
		BroughtToFront = 4194304,
		ClearWhenTaskReset = 524288,
		NewDocument = 524288,
		LaunchedFromHistory = 1048576,
		ExcludeFromRecents = 8388608,
		ForwardResult = 33554432,
		MultipleTask = 134217728,
		NewTask = 268435456,
		SingleTop = 536870912,
		ClearTop = 67108864,
		NoHistory = 1073741824,
	}

	/// <summary>Names an activity (or other component) of a package by its managed type.</summary>
	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed partial class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public ComponentName (Context pkg, Type cls)
		{
			PackageName = pkg?.PackageName ?? AppManifest.PackageName;
			ClassName = cls?.FullName;
			Type = cls;
		}

		public ComponentName (Context pkg, Java.Lang.Class cls)
			: this (pkg, cls?.Type)
		{
		}

		public ComponentName (Context pkg, string cls)
		{
			PackageName = pkg?.PackageName ?? AppManifest.PackageName;
			ClassName = cls;
		}

		/// <summary>The managed type of the component, when it is one of this app's.</summary>
		internal Type Type { get; }

		public string PackageName { get; }

		public string ClassName { get; }

		/// <summary>
		/// This gives the full class name, unlike Android, which drops the package prefix, giving a
		/// name such as ".Main".
		/// </summary>
		public string ShortClassName => ClassName;

		public string FlattenToString () => PackageName + "/" + ClassName;

		public override string ToString () => "ComponentInfo{" + FlattenToString () + "}";
	}

	/// <summary>What to start (an activity type, or an action and data for another app) and the extras to hand over.</summary>
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public partial class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionEdit = "android.intent.action.EDIT";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string CategoryAppEmail = "android.intent.category.APP_EMAIL";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraCc = "android.intent.extra.CC";
		public const string ExtraBcc = "android.intent.extra.BCC";

		Bundle extras;
		readonly List<string> categories = new List<string> ();

		public Intent ()
		{
		}

		public Intent (string action) => Action = action;

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent (Context packageContext, Type type) => Component = new ComponentName (packageContext, type);

		public Intent (Context packageContext, Java.Lang.Class cls)
			: this (packageContext, cls?.Type)
		{
		}

		public Intent (string action, Android.Net.Uri uri, Context packageContext, Type type)
			: this (packageContext, type)
		{
			Action = action;
			Data = uri;
		}

		public Intent (Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Package = o.Package;
			Component = o.Component;
			Flags = o.Flags;
			categories.AddRange (o.categories);
			if (o.extras != null)
				extras = new Bundle (o.extras);
		}

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		public string DataString => Data?.ToString ();

		public string Type { get; set; }

		public string Package { get; set; }

		public ComponentName Component { get; set; }

		public ActivityFlags Flags { get; set; }

		public ICollection<string> Categories => categories.Count == 0 ? null : categories;

		public ClipData ClipData { get; set; }

		/// <summary>A copy of the extras, or null when there are none.</summary>
		public Bundle Extras => extras == null ? null : new Bundle (extras);

		/// <summary>The managed type of the activity to start, when the intent names one.</summary>
		internal Type ComponentType => Component?.Type;

		Bundle Values => extras ?? (extras = new Bundle ());

		public Intent SetAction (string action)
		{
			Action = action;
			return this;
		}

		public Intent SetData (Android.Net.Uri data)
		{
			Data = data;
			Type = null;
			return this;
		}

		public Intent SetType (string type)
		{
			Type = type;
			Data = null;
			return this;
		}

		public Intent SetDataAndType (Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public Intent SetPackage (string packageName)
		{
			Package = packageName;
			return this;
		}

		public Intent SetComponent (ComponentName component)
		{
			Component = component;
			return this;
		}

		public Intent SetClass (Context packageContext, Type cls)
		{
			Component = new ComponentName (packageContext, cls);
			return this;
		}

		public Intent SetClassName (string packageName, string className)
		{
			Component = new ComponentName (packageName, className);
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public void RemoveFlags (ActivityFlags flags) => Flags &= ~flags;

		public Intent AddCategory (string category)
		{
			categories.Add (category);
			return this;
		}

		public bool HasCategory (string category) => categories.Contains (category);

		public bool HasExtra (string name) => extras != null && extras.ContainsKey (name);

		public void RemoveExtra (string name) => extras?.Remove (name);

		public Intent PutExtras (Bundle bundle)
		{
			if (bundle != null)
				Values.PutAll (bundle);
			return this;
		}

		public Intent PutExtras (Intent src)
		{
			if (src?.extras != null)
				Values.PutAll (src.extras);
			return this;
		}

		public Intent ReplaceExtras (Bundle bundle)
		{
			extras = bundle == null ? null : new Bundle (bundle);
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			Values.PutString (name, value);
			return this;
		}

		public Intent PutExtra (string name, Java.Lang.ICharSequence value)
		{
			Values.PutString (name, value?.ToString ());
			return this;
		}

		public Intent PutExtra (string name, int value)
		{
			Values.PutInt (name, value);
			return this;
		}

		public Intent PutExtra (string name, long value)
		{
			Values.PutLong (name, value);
			return this;
		}

		public Intent PutExtra (string name, bool value)
		{
			Values.PutBoolean (name, value);
			return this;
		}

		public Intent PutExtra (string name, double value)
		{
			Values.PutDouble (name, value);
			return this;
		}

		public Intent PutExtra (string name, float value)
		{
			Values.PutFloat (name, value);
			return this;
		}

		public Intent PutExtra (string name, string [] value)
		{
			Values.PutStringArray (name, value);
			return this;
		}

		public Intent PutExtra (string name, int [] value)
		{
			Values.PutIntArray (name, value);
			return this;
		}

		public Intent PutExtra (string name, byte [] value)
		{
			Values.PutByteArray (name, value);
			return this;
		}

		public Intent PutExtra (string name, Bundle value)
		{
			Values.PutBundle (name, value);
			return this;
		}

		public Intent PutExtra (string name, IParcelable value)
		{
			Values.PutParcelable (name, value);
			return this;
		}

		public Intent PutExtra (string name, Java.IO.ISerializable value)
		{
			Values.PutSerializable (name, value);
			return this;
		}

		public Intent PutStringArrayListExtra (string name, IList<string> value)
		{
			Values.PutStringArrayList (name, value);
			return this;
		}

		public string GetStringExtra (string name) => extras?.GetString (name);

		public Java.Lang.ICharSequence GetCharSequenceExtra (string name) => GetStringExtra (name) is string text ? new Java.Lang.String (text) : null;

		public int GetIntExtra (string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt (name, defaultValue);

		public long GetLongExtra (string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong (name, defaultValue);

		public bool GetBooleanExtra (string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean (name, defaultValue);

		public double GetDoubleExtra (string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble (name, defaultValue);

		public float GetFloatExtra (string name, float defaultValue) => extras == null ? defaultValue : extras.GetFloat (name, defaultValue);

		public string [] GetStringArrayExtra (string name) => extras?.GetStringArray (name);

		public int [] GetIntArrayExtra (string name) => extras?.GetIntArray (name);

		public byte [] GetByteArrayExtra (string name) => extras?.GetByteArray (name);

		public IList<string> GetStringArrayListExtra (string name) => extras?.GetStringArrayList (name);

		public Bundle GetBundleExtra (string name) => extras?.GetBundle (name);

		public Java.Lang.Object GetParcelableExtra (string name) => extras?.GetParcelable (name);

		public Java.IO.ISerializable GetSerializableExtra (string name) => extras?.GetSerializable (name);

		/// <summary>An intent that lets the user pick the app for target; it carries target as its extra.</summary>
		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (ActionChooser);
			chooser.Values.PutParcelable (ExtraIntent, new IntentParcel (target));
			chooser.Values.PutString (ExtraTitle, title);
			return chooser;
		}

		public static Intent CreateChooser (Intent target, Java.Lang.ICharSequence title) => CreateChooser (target, title?.ToString ());

		/// <summary>The intent a chooser was made for.</summary>
		internal Intent ChooserTarget => (extras?.GetRaw (ExtraIntent) as IntentParcel)?.Intent;

		/// <summary>The activity of this app the intent names; intents for other apps resolve to none on this device.</summary>
		public ComponentName ResolveActivity (PackageManager pm) => Component?.Type != null ? Component : null;

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null)
				parts.Add ("act=" + Action);
			if (Data != null)
				parts.Add ("dat=" + Data);
			if (Type != null)
				parts.Add ("typ=" + Type);
			if (Flags != 0)
				parts.Add ("flg=0x" + ((int) Flags).ToString ("x"));
			if (Component != null)
				parts.Add ("cmp=" + Component.FlattenToString ());
			if (extras != null && !extras.IsEmpty)
				parts.Add ("extras=" + extras);
			return "Intent { " + string.Join (" ", parts) + " }";
		}

		sealed class IntentParcel : Java.Lang.Object, IParcelable
		{
			internal IntentParcel (Intent intent) => Intent = intent;

			internal Intent Intent { get; }

			public override string ToString () => Intent.ToString ();
		}
	}

	/// <summary>Items of text or URIs, as copied to the clipboard or handed to another app.</summary>
	[Register ("android/content/ClipData", DoNotGenerateAcw = true)]
	public partial class ClipData : Java.Lang.Object
	{
		readonly List<Item> items = new List<Item> ();

		public ClipData (string label, string [] mimeTypes, Item item)
		{
			Label = label;
			MimeTypes = mimeTypes;
			items.Add (item);
		}

		public string Label { get; }

		internal string [] MimeTypes { get; }

		public int ItemCount => items.Count;

		public Item GetItemAt (int index) => items [index];

		public void AddItem (Item item) => items.Add (item);

		public static ClipData NewPlainText (string label, string text) => new ClipData (label, new [] { "text/plain" }, new Item (text));

		public static ClipData NewPlainText (Java.Lang.ICharSequence label, Java.Lang.ICharSequence text) => NewPlainText (label?.ToString (), text?.ToString ());

		public static ClipData NewUri (ContentResolver resolver, string label, Android.Net.Uri uri) => new ClipData (label, new [] { "text/uri-list" }, new Item (uri));

		public static ClipData NewRawUri (string label, Android.Net.Uri uri) => NewUri (null, label, uri);

		public override string ToString () => "ClipData { " + string.Join (", ", items) + " }";

		[Register ("android/content/ClipData$Item", DoNotGenerateAcw = true)]
		public partial class Item : Java.Lang.Object
		{
			public Item (string text) => Text = text;

			public Item (Android.Net.Uri uri) => Uri = uri;

			public string Text { get; }

			public Android.Net.Uri Uri { get; }

			public string CoerceToText (Context context) => Text ?? Uri?.ToString ();

			public override string ToString () => Text ?? Uri?.ToString ();
		}
	}

	/// <summary>The device's clipboard: one clip at a time.</summary>
	[Register ("android/content/ClipboardManager", DoNotGenerateAcw = true)]
	public partial class ClipboardManager : Java.Lang.Object
	{
		static ClipData clip;

		internal ClipboardManager ()
		{
		}

		public ClipData PrimaryClip {
			get => clip;
			set => clip = value;
		}

		public bool HasPrimaryClip => clip != null;

		public void ClearPrimaryClip () => clip = null;
	}

	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public partial class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string> ();

		public IntentFilter ()
		{
		}

		public IntentFilter (string action) => AddAction (action);

		public void AddAction (string action)
		{
			if (action != null)
				actions.Add (action);
		}

		public bool HasAction (string action) => actions.Contains (action);

		public int CountActions () => actions.Count;
	}

	/// <summary>Receives broadcasts whose action matches its filter while registered.</summary>
	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> registered = new List<(Context, BroadcastReceiver, IntentFilter)> ();

		protected BroadcastReceiver ()
		{
		}

		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public abstract void OnReceive (Context context, Intent intent);

		internal static Intent Register (Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			if (receiver != null) {
				lock (registered)
					registered.Add ((context, receiver, filter));
			}
			// This always returns null, unlike Android, which returns the current sticky broadcast
			// that matches the filter.
			return null;
		}

		internal static void Unregister (BroadcastReceiver receiver)
		{
			lock (registered) {
				if (registered.RemoveAll (r => r.Receiver == receiver) == 0)
					throw new Java.Lang.IllegalArgumentException ("Receiver not registered: " + receiver);
			}
		}

		/// <summary>
		/// Delivers the broadcast on the UI loop: one naming a receiver class of the app to a new receiver of that class,
		/// else to each registered receiver whose filter has its action.
		/// </summary>
		internal static void Send (Context sender, Intent intent)
		{
			var type = intent?.ComponentType;
			if (type != null && typeof (BroadcastReceiver).IsAssignableFrom (type) && !type.IsAbstract) {
				UiLoop.Post (() => ((BroadcastReceiver) Activator.CreateInstance (type, true)).OnReceive (Application.Context, intent));
				return;
			}
			List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> targets;
			lock (registered)
				targets = registered.Where (r => r.Filter != null && r.Filter.HasAction (intent?.Action)).ToList ();
			foreach (var target in targets)
				UiLoop.Post (() => target.Receiver.OnReceive (target.Context, intent));
		}
	}

	/// <summary>The content providers: the app's own FileProvider opens its files; this device has no other.</summary>
	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public partial class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();

		protected ContentResolver ()
		{
		}

		public Stream OpenInputStream (Android.Net.Uri uri)
		{
			var path = AndroidX.Core.Content.FileProvider.FileOf (uri) ?? uri?.Path;
			if (path == null || !File.Exists (path))
				throw new Java.IO.FileNotFoundException (uri?.ToString ());
			return File.OpenRead (path);
		}

		public Stream OpenOutputStream (Android.Net.Uri uri)
		{
			var path = AndroidX.Core.Content.FileProvider.FileOf (uri) ?? uri?.Path;
			if (path == null)
				throw new Java.IO.FileNotFoundException (uri?.ToString ());
			return File.Create (path);
		}
	}

	/// <summary>The app's AndroidManifest.xml, read from beside the running program when it is there.</summary>
	internal static class AppManifest
	{
		const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
		static bool loaded;
		static string packageName;
		static string versionName;
		static int versionCode;
		static string theme;

		static void Load ()
		{
			if (loaded)
				return;
			loaded = true;
			var path = Path.Combine (AppContext.BaseDirectory, "AndroidManifest.xml");
			if (!File.Exists (path))
				return;
			try {
				var root = XDocument.Load (path).Root;
				packageName = (string) root.Attribute ("package");
				versionName = (string) root.Attribute (XName.Get ("versionName", AndroidNamespace));
				int.TryParse ((string) root.Attribute (XName.Get ("versionCode", AndroidNamespace)), out versionCode);
				var themeReference = (string) root.Element ("application")?.Attribute (XName.Get ("theme", AndroidNamespace));
				if (themeReference != null && themeReference.StartsWith ("@style/", StringComparison.Ordinal))
					theme = themeReference.Substring (7);
			} catch (Exception) {
			}
		}

		internal static string PackageName {
			get {
				Load ();
				return packageName ?? (System.Reflection.Assembly.GetEntryAssembly ()?.GetName ().Name ?? "app").ToLowerInvariant ();
			}
		}

		internal static string VersionName {
			get {
				Load ();
				return versionName ?? "1.0.0";
			}
		}

		internal static int VersionCode {
			get {
				Load ();
				return versionCode == 0 ? 1 : versionCode;
			}
		}

		/// <summary>The name of the app's theme, the style its application element names; null when it names none.</summary>
		internal static string Theme {
			get {
				Load ();
				return theme;
			}
		}
	}

	[Register ("android/content/DialogInterface", DoNotGenerateAcw = true)]
	public partial interface IDialogInterface : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void Cancel ();

		void Dismiss ();
	}

	public static class DialogInterface
	{
		public const int ButtonPositive = -1;
		public const int ButtonNegative = -2;
		public const int ButtonNeutral = -3;
	}

	[Register ("android/content/DialogInterface$OnClickListener", DoNotGenerateAcw = true)]
	public partial interface IDialogInterfaceOnClickListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnClick (IDialogInterface dialog, int which);
	}

	[Register ("android/content/DialogInterface$OnDismissListener", DoNotGenerateAcw = true)]
	public partial interface IDialogInterfaceOnDismissListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnDismiss (IDialogInterface dialog);
	}

	[Register ("android/content/DialogInterface$OnCancelListener", DoNotGenerateAcw = true)]
	public partial interface IDialogInterfaceOnCancelListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnCancel (IDialogInterface dialog);
	}

	[Register ("android/content/DialogInterface$OnShowListener", DoNotGenerateAcw = true)]
	public partial interface IDialogInterfaceOnShowListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnShow (IDialogInterface dialog);
	}

	[Register ("android/content/DialogInterface$OnKeyListener", DoNotGenerateAcw = true)]
	public partial interface IDialogInterfaceOnKeyListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		bool OnKey (IDialogInterface dialog, Android.Views.Keycode keyCode, Android.Views.KeyEvent e);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) => Which = which;

		public int Which { get; }
	}

	/// <summary>A way to start something of another app; nothing here sends one.</summary>
	[Register ("android/content/IntentSender", DoNotGenerateAcw = true)]
	public sealed partial class IntentSender : Java.Lang.Object
	{
		internal IntentSender ()
		{
		}

		[Register ("android/content/IntentSender$SendIntentException", DoNotGenerateAcw = true)]
		public partial class SendIntentException : Android.Util.AndroidException
		{
			public SendIntentException ()
			{
			}

			public SendIntentException (string name)
				: base (name)
			{
			}
		}
	}

	[Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public partial class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException ()
		{
		}

		public ActivityNotFoundException (string name)
			: base (name)
		{
		}
	}
}
