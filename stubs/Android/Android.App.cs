// Stand-in for the Android platform (Mono.Android): Android.App. The application and its activities, whose
// lifecycle the device runs (see ActivityStack): StartActivity creates the target activity and runs OnCreate,
// OnStart and OnResume, pausing the one below; Finish and Back pop it; SetResult reaches the caller's
// OnActivityResult. Dialogs show on top of the screen.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1,
	}

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : ContextWrapper
	{
		static Application context;

		public Application ()
			: base (null)
		{
		}

		protected Application (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>The running application: the one the device started, else a plain one made on first use.</summary>
		public static Context Context {
			get {
				if (context == null)
					context = new Application ();
				return context;
			}
		}

		internal static Application Current {
			get => Context as Application;
			set => context = value;
		}

		public override Context ApplicationContext => this;

		public virtual void OnCreate ()
		{
		}

		public virtual void OnTerminate ()
		{
		}

		public virtual void OnLowMemory ()
		{
		}

		public virtual void OnTrimMemory (TrimMemory level)
		{
		}

		public virtual void OnConfigurationChanged (Configuration newConfig)
		{
		}

		readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks> ();

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Add (callback);

		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Remove (callback);

		internal void Notify (Action<IActivityLifecycleCallbacks> call)
		{
			foreach (var callback in lifecycleCallbacks.ToList ())
				call (callback);
		}

		[Register ("android/app/Application$ActivityLifecycleCallbacks", DoNotGenerateAcw = true)]
		public partial interface IActivityLifecycleCallbacks : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnActivityCreated (Activity activity, Bundle savedInstanceState);

			void OnActivityDestroyed (Activity activity);

			void OnActivityPaused (Activity activity);

			void OnActivityResumed (Activity activity);

			void OnActivitySaveInstanceState (Activity activity, Bundle outState);

			void OnActivityStarted (Activity activity);

			void OnActivityStopped (Activity activity);
		}
	}

	public enum TrimMemory
	{
		Complete = 80,
		Moderate = 60,
		Background = 40,
		UiHidden = 20,
		RunningCritical = 15,
		RunningLow = 10,
		RunningModerate = 5,
	}

	/// <summary>Where an activity is in its lifecycle.</summary>
	internal enum ActivityState
	{
		Initialized,
		Created,
		Started,
		Resumed,
		Paused,
		Stopped,
		Destroyed,
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : ContextWrapper
	{
		Intent intent;
		DeviceWindow window;
		bool finishing;
		Result resultCode = Result.Canceled;
		Intent resultData;
		string title;

		public Activity ()
			: base (null)
		{
		}

		protected Activity (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal ActivityState State { get; set; }

		/// <summary>The activity that started this one for a result, and the request code; -1 when none.</summary>
		internal Activity Caller { get; set; }

		internal int RequestCode { get; set; } = -1;

		/// <summary>The fragment that asked for the result, when a fragment started this activity.</summary>
		internal object ResultTarget { get; set; }

		internal Result ResultCode => resultCode;

		internal Intent ResultData => resultData;

		/// <summary>Results of activities started from here, waiting until this activity comes back to the top.</summary>
		internal readonly List<(int RequestCode, Result ResultCode, Intent Data, object Target)> PendingResults = new List<(int, Result, Intent, object)> ();

		public virtual Intent Intent {
			get => intent;
			set => intent = value;
		}

		public void SetIntent (Intent newIntent) => intent = newIntent;

		public Application Application => Application.Current;

		public override Context ApplicationContext => Application.Context;

		public Android.Views.Window Window => window ?? (window = new DeviceWindow (this));

		internal bool HasWindow => window != null;

		public virtual LayoutInflater LayoutInflater => LayoutInflater.From (this);

		public virtual MenuInflater MenuInflater => new MenuInflater (this);

		public View CurrentFocus => window?.CurrentFocus;

		public bool IsFinishing => finishing;

		public bool IsDestroyed => State == ActivityState.Destroyed;

		/// <summary>
		/// This is always false here. On Android it is true while the activity is being destroyed
		/// so it can be recreated for a configuration change.
		/// </summary>
		public bool IsChangingConfigurations => false;

		public bool IsTaskRoot => ActivityStack.Activities.FirstOrDefault () == this;

		public ComponentName ComponentName => new ComponentName (this, GetType ());

		public ComponentName CallingActivity => Caller != null && RequestCode >= 0 ? Caller.ComponentName : null;

		public string CallingPackage => CallingActivity?.PackageName;

		public string LocalClassName => GetType ().FullName;

		public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

		public string Title {
			get => title;
			set => title = value;
		}

		public Java.Lang.ICharSequence TitleFormatted {
			get => title == null ? null : new Java.Lang.String (title);
			set => title = value?.ToString ();
		}

		public void SetTitle (int titleId) => title = GetString (titleId);

		public void SetTheme (int resid) => ThemeResourceId = resid;

		internal int ThemeResourceId { get; private set; }

		public Android.Window.IOnBackInvokedDispatcher OnBackInvokedDispatcher => backInvokedDispatcher ?? (backInvokedDispatcher = new Android.Window.OnBackInvokedDispatcher ());

		Android.Window.OnBackInvokedDispatcher backInvokedDispatcher;

		internal Android.Window.OnBackInvokedDispatcher BackInvokedDispatcherIfAny => backInvokedDispatcher;

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
			// The stub applies these attribute values at run time. On a device they reach the
			// activity through the manifest built from the attribute.
			var attribute = (ActivityAttribute) Attribute.GetCustomAttribute (GetType (), typeof (ActivityAttribute), true);
			if (attribute != null) {
				if (attribute.WindowSoftInputMode != 0)
					Window.SetSoftInputMode (attribute.WindowSoftInputMode);
				if (attribute.ScreenOrientation != ScreenOrientation.Unspecified)
					RequestedOrientation = attribute.ScreenOrientation;
			}
			Application.Current?.Notify (c => c.OnActivityCreated (this, savedInstanceState));
		}

		protected virtual void OnPostCreate (Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart () => Application.Current?.Notify (c => c.OnActivityStarted (this));

		protected virtual void OnRestart ()
		{
		}

		protected virtual void OnResume () => Application.Current?.Notify (c => c.OnActivityResumed (this));

		protected virtual void OnPostResume ()
		{
		}

		protected virtual void OnPause () => Application.Current?.Notify (c => c.OnActivityPaused (this));

		protected virtual void OnStop () => Application.Current?.Notify (c => c.OnActivityStopped (this));

		protected virtual void OnDestroy () => Application.Current?.Notify (c => c.OnActivityDestroyed (this));

		protected virtual void OnNewIntent (Intent intent)
		{
		}

		protected virtual void OnSaveInstanceState (Bundle outState)
		{
		}

		protected virtual void OnRestoreInstanceState (Bundle savedInstanceState)
		{
		}

		protected virtual void OnUserLeaveHint ()
		{
		}

		public virtual void OnUserInteraction ()
		{
		}

		public virtual void OnWindowFocusChanged (bool hasFocus)
		{
		}

		public virtual void OnAttachedToWindow ()
		{
		}

		public virtual void OnDetachedFromWindow ()
		{
		}

		public virtual void OnConfigurationChanged (Configuration newConfig)
		{
		}

		public virtual void OnLowMemory ()
		{
		}

		public virtual void OnTrimMemory (TrimMemory level)
		{
		}

		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults)
		{
		}

		/// <summary>Back: the activity finishes.</summary>
		public virtual void OnBackPressed ()
		{
			if (!finishing)
				Finish ();
		}

		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;

		public virtual bool OnPrepareOptionsMenu (IMenu menu) => true;

		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		public virtual void InvalidateOptionsMenu ()
		{
		}

		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back) {
				OnBackPressed ();
				return true;
			}
			return false;
		}

		public virtual bool OnKeyUp ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;

		public virtual bool DispatchKeyEvent (KeyEvent e)
		{
			OnUserInteraction ();
			if (Window.SuperDispatchKeyEvent (e))
				return true;
			return e.Action == KeyEventActions.Down ? OnKeyDown (e.KeyCode, e) : OnKeyUp (e.KeyCode, e);
		}

		/// <summary>The window's views first; when none takes the touch, OnTouchEvent.</summary>
		public virtual bool DispatchTouchEvent (MotionEvent ev)
		{
			if (ev.ActionMasked == MotionEventActions.Down)
				OnUserInteraction ();
			if (Window.SuperDispatchTouchEvent (ev))
				return true;
			return OnTouchEvent (ev);
		}

		public virtual bool OnTouchEvent (MotionEvent e) => false;

		public virtual void SetContentView (int layoutResID) => Window.SetContentView (layoutResID);

		public virtual void SetContentView (View view) => Window.SetContentView (view);

		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params) => Window.SetContentView (view, @params);

		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => Window.AddContentView (view, @params);

		public virtual View FindViewById (int id) => window == null ? null : window.FindViewById (id);

		public T FindViewById<T> (int id)
			where T : View
		{
			var view = FindViewById (id);
			return view == null ? null : (T) view;
		}

		public T RequireViewById<T> (int id)
			where T : View
			=> FindViewById<T> (id) ?? throw new Java.Lang.IllegalArgumentException ("ID does not reference a View inside this Activity");

		public override void StartActivity (Intent intent, Bundle options) => ActivityStack.Start (this, intent, -1, options);

		public virtual void StartActivityForResult (Intent intent, int requestCode) => StartActivityForResult (intent, requestCode, null);

		public virtual void StartActivityForResult (Intent intent, int requestCode, Bundle options) => ActivityStack.Start (this, intent, requestCode, options);

		public void StartActivityForResult (Type activityType, int requestCode) => StartActivityForResult (new Intent (this, activityType), requestCode);

		public void SetResult ([GeneratedEnum] Result resultCode)
		{
			this.resultCode = resultCode;
			resultData = null;
		}

		public void SetResult ([GeneratedEnum] Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		/// <summary>Marks the activity finishing; the device removes it when the UI loop next runs.</summary>
		public virtual void Finish ()
		{
			if (finishing)
				return;
			finishing = true;
			ActivityStack.Finish (this);
		}

		/// <summary>Finishes this activity and the ones below it.</summary>
		public void FinishAffinity () => ActivityStack.FinishAffinity (this);

		public void FinishAndRemoveTask () => FinishAffinity ();

		public void FinishActivity (int requestCode) => ActivityStack.FinishActivity (this, requestCode);

		/// <summary>
		/// nonRoot is ignored and the result is always true. Android leaves a non-root activity
		/// where it is and returns false when nonRoot is false.
		/// </summary>
		public bool MoveTaskToBack (bool nonRoot)
		{
			ActivityStack.MoveTaskToBack (this);
			return true;
		}

		public void Recreate () => ActivityStack.Recreate (this);

		/// <summary>
		/// This is empty here. Android plays the given enter and exit animations on the next
		/// transition.
		/// </summary>
		public void OverridePendingTransition (int enterAnim, int exitAnim)
		{
		}

		public void OverrideActivityTransition (int overrideType, int enterAnim, int exitAnim)
		{
		}

		/// <summary>On the main thread the action runs now; from another thread it is posted to the UI loop.</summary>
		public void RunOnUiThread (Action action)
		{
			if (UiLoop.IsOnLoopThread)
				action ();
			else
				UiLoop.Post (action);
		}

		public void RunOnUiThread (Java.Lang.IRunnable action) => RunOnUiThread (action.Run);

		/// <summary>The device answers as its user would (ActivityStack.PermissionAnswer), on the UI loop.</summary>
		public void RequestPermissions (string [] permissions, int requestCode) => ActivityStack.RequestPermissions (this, permissions, requestCode);

		/// <summary>
		/// This is always false in this stub. Android gives true after the user has denied the
		/// permission without asking not to be asked again.
		/// </summary>
		public virtual bool ShouldShowRequestPermissionRationale (string permission) => false;

		/// <summary>
		/// This is empty here. On Android it sets whether a touch outside a dialog-style activity's
		/// window finishes it.
		/// </summary>
		public void SetFinishOnTouchOutside (bool finish)
		{
		}

		public override string ToString () => GetType ().Name;

		// Lifecycle steps as the device runs them.

		internal virtual void PerformCreate (Bundle savedInstanceState)
		{
			OnCreate (savedInstanceState);
			State = ActivityState.Created;
			DispatchLifecycle (ActivityState.Created);
			OnPostCreate (savedInstanceState);
		}

		internal void PerformStart ()
		{
			if (State == ActivityState.Stopped) {
				OnRestart ();
			}
			OnStart ();
			State = ActivityState.Started;
			DispatchLifecycle (ActivityState.Started);
		}

		internal void PerformResume ()
		{
			OnResume ();
			State = ActivityState.Resumed;
			DispatchLifecycle (ActivityState.Resumed);
			OnPostResume ();
			if (!Window.Decor.IsAttachedToWindow) {
				Window.Decor.DispatchAttachedToWindow ();
				OnAttachedToWindow ();
			}
			OnWindowFocusChanged (true);
		}

		internal void PerformPause ()
		{
			DispatchLifecycle (ActivityState.Paused);
			OnPause ();
			State = ActivityState.Paused;
			OnWindowFocusChanged (false);
		}

		internal void PerformStop ()
		{
			DispatchLifecycle (ActivityState.Stopped);
			OnStop ();
			State = ActivityState.Stopped;
		}

		internal void PerformDestroy ()
		{
			DispatchLifecycle (ActivityState.Destroyed);
			OnDestroy ();
			State = ActivityState.Destroyed;
			if (window != null && window.HasDecor && window.Decor.IsAttachedToWindow) {
				window.Decor.DispatchDetachedFromWindow ();
				OnDetachedFromWindow ();
			}
			UiLoop.Remove (this, null);
		}

		internal void PerformNewIntent (Intent newIntent) => OnNewIntent (newIntent);

		internal void PerformActivityResult (int requestCode, Result resultCode, Intent data, object target)
		{
			if (target != null && DispatchActivityResultToTarget (target, requestCode, resultCode, data))
				return;
			OnActivityResult (requestCode, resultCode, data);
		}

		internal void PerformRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults) => OnRequestPermissionsResult (requestCode, permissions, grantResults);

		internal void PerformBack ()
		{
			var callback = backInvokedDispatcher?.Top;
			if (callback != null) {
				callback.OnBackInvoked ();
				return;
			}
			OnBackPressed ();
		}

		/// <summary>Tells the parts that follow the activity's lifecycle (fragments, lifecycle observers) about a step.</summary>
		internal virtual void DispatchLifecycle (ActivityState state)
		{
		}

		internal virtual bool DispatchActivityResultToTarget (object target, int requestCode, Result resultCode, Intent data) => false;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public ActivityAttribute ()
		{
		}

		public string Name { get; set; }

		public string Label { get; set; }

		public string Icon { get; set; }

		public string RoundIcon { get; set; }

		public string Theme { get; set; }

		public bool MainLauncher { get; set; }

		public bool Exported { get; set; }

		public bool NoHistory { get; set; }

		public bool AlwaysRetainTaskState { get; set; }

		public bool ClearTaskOnLaunch { get; set; }

		public bool ExcludeFromRecents { get; set; }

		public bool Immersive { get; set; }

		public bool HardwareAccelerated { get; set; }

		public bool ResizeableActivity { get; set; }

		public string ParentActivity { get; set; }

		public string TaskAffinity { get; set; }

		public LaunchMode LaunchMode { get; set; }

		public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;

		public SoftInput WindowSoftInputMode { get; set; }

		public ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public sealed partial class ApplicationAttribute : Attribute
	{
		public ApplicationAttribute ()
		{
		}

		public string Name { get; set; }

		public string Label { get; set; }

		public string Icon { get; set; }

		public string RoundIcon { get; set; }

		public string Theme { get; set; }

		public bool AllowBackup { get; set; }

		public bool Debuggable { get; set; }

		public bool LargeHeap { get; set; }

		public bool HardwareAccelerated { get; set; }

		public bool UsesCleartextTraffic { get; set; }

		public string NetworkSecurityConfig { get; set; }

		public bool SupportsRtl { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class ServiceAttribute : Attribute
	{
		public ServiceAttribute ()
		{
		}

		public string Name { get; set; }

		public bool Exported { get; set; }

		public bool Enabled { get; set; } = true;

		public string Permission { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) => Actions = actions;

		public string [] Actions { get; }

		public string [] Categories { get; set; }

		public string DataScheme { get; set; }

		public string DataHost { get; set; }

		public string DataPath { get; set; }

		public string DataPathPrefix { get; set; }

		public string [] DataSchemes { get; set; }

		public string [] DataHosts { get; set; }

		public string [] DataPathPrefixes { get; set; }

		public string DataMimeType { get; set; }

		public bool AutoVerify { get; set; }

		public int Priority { get; set; }

		public string Label { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
	public sealed partial class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name) => Name = name;

		public string Name { get; }

		public string Value { get; set; }

		public string Resource { get; set; }
	}
}

namespace Android.Content
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed partial class BroadcastReceiverAttribute : Attribute
	{
		public BroadcastReceiverAttribute ()
		{
		}

		public string Name { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Exported { get; set; }

		public string Label { get; set; }

		public string Permission { get; set; }
	}
}

namespace Android.Window
{
	[Register ("android/window/OnBackInvokedCallback", DoNotGenerateAcw = true)]
	public partial interface IOnBackInvokedCallback : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnBackInvoked ();
	}

	[Register ("android/window/OnBackInvokedDispatcher", DoNotGenerateAcw = true)]
	public partial interface IOnBackInvokedDispatcher : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void RegisterOnBackInvokedCallback (int priority, IOnBackInvokedCallback callback);

		void UnregisterOnBackInvokedCallback (IOnBackInvokedCallback callback);
	}

	/// <summary>The back callbacks of a window: back goes to the one of highest priority registered last.</summary>
	internal sealed class OnBackInvokedDispatcher : Java.Lang.Object, IOnBackInvokedDispatcher
	{
		public const int PriorityDefault = 0;
		public const int PriorityOverlay = 1000000;

		readonly List<(int Priority, IOnBackInvokedCallback Callback)> callbacks = new List<(int, IOnBackInvokedCallback)> ();

		public void RegisterOnBackInvokedCallback (int priority, IOnBackInvokedCallback callback)
		{
			if (callback == null)
				return;
			callbacks.RemoveAll (c => c.Callback == callback);
			callbacks.Add ((priority, callback));
		}

		public void UnregisterOnBackInvokedCallback (IOnBackInvokedCallback callback) => callbacks.RemoveAll (c => c.Callback == callback);

		internal IOnBackInvokedCallback Top {
			get {
				IOnBackInvokedCallback top = null;
				int best = int.MinValue;
				foreach (var entry in callbacks) {
					if (entry.Priority >= best) {
						best = entry.Priority;
						top = entry.Callback;
					}
				}
				return top;
			}
		}
	}
}
