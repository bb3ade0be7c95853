// Stand-in for the AndroidX Activity and AppCompat libraries: ComponentActivity with its lifecycle, view models and
// back-press callbacks, activity result launchers, and AppCompatActivity with its support action bar.

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Lifecycle;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/ComponentActivity", DoNotGenerateAcw = true)]
	public partial class ComponentActivity : global::Android.App.Activity
	{
		public ComponentActivity ()
		{
		}

		protected ComponentActivity (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}

namespace AndroidX.Activity
{
	[Register ("androidx/activity/ComponentActivity", DoNotGenerateAcw = true)]
	public partial class ComponentActivity : AndroidX.Core.App.ComponentActivity, ILifecycleOwner, IViewModelStoreOwner, IActivityResultCaller
	{
		LifecycleRegistry lifecycle;
		ViewModelStore viewModelStore;
		OnBackPressedDispatcher onBackPressedDispatcher;
		readonly ActivityResultRegistry resultRegistry;

		public ComponentActivity ()
		{
			resultRegistry = new ActivityResultRegistry (this);
		}

		protected ComponentActivity (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			resultRegistry = new ActivityResultRegistry (this);
		}

		public virtual Lifecycle.Lifecycle Lifecycle => lifecycle ?? (lifecycle = new LifecycleRegistry (this));

		LifecycleRegistry Registry => (LifecycleRegistry) Lifecycle;

		public virtual ViewModelStore ViewModelStore => viewModelStore ?? (viewModelStore = new ViewModelStore ());

		public OnBackPressedDispatcher OnBackPressedDispatcher => onBackPressedDispatcher ?? (onBackPressedDispatcher = new OnBackPressedDispatcher (() => OnBackPressedFallback ()));

		public ActivityResultRegistry ActivityResultRegistry => resultRegistry;

		/// <summary>Back: the enabled back callbacks first (the last added first), else what an activity does.</summary>
		public override void OnBackPressed () => OnBackPressedDispatcher.OnBackPressed ();

		internal virtual void OnBackPressedFallback () => base.OnBackPressed ();

		/// <summary>
		/// Registering at any lifecycle state is allowed here, unlike AndroidX, which throws once
		/// the activity has reached Started.
		/// </summary>
		public ActivityResultLauncher RegisterForActivityResult (ActivityResultContract contract, IActivityResultCallback callback) => resultRegistry.Register (contract, callback, null);

		/// <summary>
		/// The registry argument is ignored and the activity's own registry is always used, unlike
		/// AndroidX, which registers with the given one.
		/// </summary>
		public ActivityResultLauncher RegisterForActivityResult (ActivityResultContract contract, ActivityResultRegistry registry, IActivityResultCallback callback) => resultRegistry.Register (contract, callback, null);

		internal override void DispatchLifecycle (ActivityState state)
		{
			switch (state) {
			case ActivityState.Created:
				Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Create);
				break;
			case ActivityState.Started:
				Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Start);
				break;
			case ActivityState.Resumed:
				Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Resume);
				break;
			case ActivityState.Paused:
				Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Pause);
				break;
			case ActivityState.Stopped:
				Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Stop);
				break;
			case ActivityState.Destroyed:
				Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Destroy);
				// The view models are cleared on every destroy, unlike AndroidX, which keeps them
				// when the activity is destroyed for a configuration change.
				viewModelStore?.Clear ();
				break;
			}
		}

		internal override bool DispatchActivityResultToTarget (object target, int requestCode, global::Android.App.Result resultCode, Intent data)
		{
			if (target is ActivityResultRegistry.Registration registration) {
				registration.Deliver (resultCode, data);
				return true;
			}
			return base.DispatchActivityResultToTarget (target, requestCode, resultCode, data);
		}

		internal void RequestPermissionsFor (ActivityResultRegistry.Registration registration, string [] permissions) => ActivityStack.RequestPermissionsFor (this, registration, permissions);
	}

	/// <summary>A back-press handler; while enabled it takes Back from the activity.</summary>
	[Register ("androidx/activity/OnBackPressedCallback", DoNotGenerateAcw = true)]
	public abstract partial class OnBackPressedCallback : Java.Lang.Object
	{
		internal OnBackPressedDispatcher Dispatcher;

		protected OnBackPressedCallback (bool enabled) => Enabled = enabled;

		protected OnBackPressedCallback (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public bool Enabled { get; set; }

		public abstract void HandleOnBackPressed ();

		public void Remove () => Dispatcher?.RemoveCallback (this);
	}

	[Register ("androidx/activity/OnBackPressedDispatcher", DoNotGenerateAcw = true)]
	public sealed partial class OnBackPressedDispatcher : Java.Lang.Object
	{
		readonly List<OnBackPressedCallback> callbacks = new List<OnBackPressedCallback> ();
		readonly Action fallback;

		internal OnBackPressedDispatcher (Action fallback) => this.fallback = fallback;

		public OnBackPressedDispatcher ()
		{
		}

		public void AddCallback (OnBackPressedCallback onBackPressedCallback)
		{
			callbacks.Add (onBackPressedCallback);
			onBackPressedCallback.Dispatcher = this;
		}

		/// <summary>
		/// The callback is only added and stays after the owner is destroyed, unlike AndroidX,
		/// which also removes it when the owner is destroyed.
		/// </summary>
		public void AddCallback (ILifecycleOwner owner, OnBackPressedCallback onBackPressedCallback)
		{
			if (owner.Lifecycle.CurrentState == AndroidX.Lifecycle.Lifecycle.State.Destroyed)
				return;
			AddCallback (onBackPressedCallback);
		}

		internal void RemoveCallback (OnBackPressedCallback callback) => callbacks.Remove (callback);

		public bool HasEnabledCallbacks () => callbacks.Any (c => c.Enabled);

		public void OnBackPressed ()
		{
			for (int i = callbacks.Count - 1; i >= 0; i--) {
				if (callbacks [i].Enabled) {
					callbacks [i].HandleOnBackPressed ();
					return;
				}
			}
			fallback?.Invoke ();
		}
	}
}

namespace AndroidX.Activity.Result
{
	[Register ("androidx/activity/result/ActivityResultCallback", DoNotGenerateAcw = true)]
	public partial interface IActivityResultCallback : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnActivityResult (Java.Lang.Object result);
	}

	[Register ("androidx/activity/result/ActivityResultCaller", DoNotGenerateAcw = true)]
	public partial interface IActivityResultCaller : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		ActivityResultLauncher RegisterForActivityResult (ActivityResultContract contract, IActivityResultCallback callback);
	}

	[Register ("androidx/activity/result/ActivityResult", DoNotGenerateAcw = true)]
	public sealed partial class ActivityResult : Java.Lang.Object
	{
		public ActivityResult (int resultCode, Intent data)
		{
			ResultCode = resultCode;
			Data = data;
		}

		public int ResultCode { get; }

		public Intent Data { get; }
	}

	[Register ("androidx/activity/result/ActivityResultLauncher", DoNotGenerateAcw = true)]
	public abstract partial class ActivityResultLauncher : Java.Lang.Object
	{
		public void Launch (Java.Lang.Object input) => Launch (input, null);

		public abstract void Launch (Java.Lang.Object input, AndroidX.Core.App.ActivityOptionsCompat options);

		public abstract void Unregister ();

		public abstract ActivityResultContract Contract { get; }
	}

	/// <summary>The result launchers registered by an activity (or its fragments).</summary>
	[Register ("androidx/activity/result/ActivityResultRegistry", DoNotGenerateAcw = true)]
	public partial class ActivityResultRegistry : Java.Lang.Object
	{
		readonly ComponentActivity activity;
		int nextRequestCode = 0x10000;

		internal ActivityResultRegistry (ComponentActivity activity) => this.activity = activity;

		internal Registration Register (ActivityResultContract contract, IActivityResultCallback callback, AndroidX.Fragment.App.Fragment fragment) =>
			new Registration (this, contract, callback, fragment, ++nextRequestCode);

		internal sealed class Registration : ActivityResultLauncher
		{
			readonly ActivityResultRegistry registry;
			readonly ActivityResultContract contract;
			readonly IActivityResultCallback callback;
			readonly AndroidX.Fragment.App.Fragment fragment;
			readonly int requestCode;
			bool registered = true;

			internal Registration (ActivityResultRegistry registry, ActivityResultContract contract, IActivityResultCallback callback, AndroidX.Fragment.App.Fragment fragment, int requestCode)
			{
				this.registry = registry;
				this.contract = contract;
				this.callback = callback;
				this.fragment = fragment;
				this.requestCode = requestCode;
			}

			public override ActivityResultContract Contract => contract;

			ComponentActivity Activity => registry.activity ?? fragment?.Activity;

			public override void Launch (Java.Lang.Object input, AndroidX.Core.App.ActivityOptionsCompat options)
			{
				if (!registered)
					throw new Java.Lang.IllegalStateException ("Attempting to launch an unregistered ActivityResultLauncher");
				var activity = Activity ?? throw new Java.Lang.IllegalStateException ("The launcher's activity is gone");
				if (contract is ActivityResultContracts.RequestMultiplePermissions || contract is ActivityResultContracts.RequestPermission) {
					var permissions = contract is ActivityResultContracts.RequestPermission
						? new [] { input?.ToString () }
						: ((input as ActivityResultContracts.StringArray)?.Values ?? new string [0]);
					activity.RequestPermissionsFor (this, permissions);
					return;
				}
				var intent = contract.CreateIntent (activity, input);
				ActivityStack.Start (activity, intent, requestCode, this);
			}

			public override void Unregister () => registered = false;

			internal void Deliver (global::Android.App.Result resultCode, Intent data)
			{
				if (registered)
					callback.OnActivityResult (contract.ParseResult ((int) resultCode, data));
			}

			internal void DeliverPermissions (string [] permissions, Permission [] results)
			{
				if (!registered)
					return;
				if (contract is ActivityResultContracts.RequestPermission) {
					callback.OnActivityResult (new ActivityResultContracts.BooleanValue (results.Length > 0 && results [0] == Permission.Granted));
					return;
				}
				var map = new Dictionary<string, bool> ();
				for (int i = 0; i < permissions.Length; i++)
					map [permissions [i]] = results [i] == Permission.Granted;
				callback.OnActivityResult (new ActivityResultContracts.PermissionMap (map));
			}
		}
	}
}

namespace AndroidX.Activity.Result.Contract
{
	[Register ("androidx/activity/result/contract/ActivityResultContract", DoNotGenerateAcw = true)]
	public abstract partial class ActivityResultContract : Java.Lang.Object
	{
		public abstract Intent CreateIntent (Context context, Java.Lang.Object input);

		public abstract Java.Lang.Object ParseResult (int resultCode, Intent intent);
	}

	[Register ("androidx/activity/result/contract/ActivityResultContracts", DoNotGenerateAcw = true)]
	public sealed partial class ActivityResultContracts : Java.Lang.Object
	{
		/// <summary>Starts the intent given as input; the result is an ActivityResult.</summary>
		[Register ("androidx/activity/result/contract/ActivityResultContracts$StartActivityForResult", DoNotGenerateAcw = true)]
		public sealed partial class StartActivityForResult : ActivityResultContract
		{
			public StartActivityForResult ()
			{
			}

			public override Intent CreateIntent (Context context, Java.Lang.Object input) => (Intent) input;

			public override Java.Lang.Object ParseResult (int resultCode, Intent intent) => new ActivityResult (resultCode, intent);
		}

		[Register ("androidx/activity/result/contract/ActivityResultContracts$RequestPermission", DoNotGenerateAcw = true)]
		public sealed partial class RequestPermission : ActivityResultContract
		{
			public RequestPermission ()
			{
			}

			public override Intent CreateIntent (Context context, Java.Lang.Object input) => new Intent ("androidx.activity.result.contract.action.REQUEST_PERMISSIONS");

			/// <summary>
			/// Only the result code is read here, unlike AndroidX, which also reads the grant
			/// results from the intent.
			/// </summary>
			public override Java.Lang.Object ParseResult (int resultCode, Intent intent) => new BooleanValue (resultCode == (int) global::Android.App.Result.Ok);
		}

		[Register ("androidx/activity/result/contract/ActivityResultContracts$RequestMultiplePermissions", DoNotGenerateAcw = true)]
		public sealed partial class RequestMultiplePermissions : ActivityResultContract
		{
			public RequestMultiplePermissions ()
			{
			}

			public override Intent CreateIntent (Context context, Java.Lang.Object input) => new Intent ("androidx.activity.result.contract.action.REQUEST_PERMISSIONS");

			/// <summary>
			/// This always gives an empty map, unlike AndroidX, which builds it from the
			/// permissions and grant results in the intent.
			/// </summary>
			public override Java.Lang.Object ParseResult (int resultCode, Intent intent) => new PermissionMap (new Dictionary<string, bool> ());
		}

		/// <summary>A string array handed to a launcher as its input.</summary>
		internal sealed class StringArray : Java.Lang.Object
		{
			internal StringArray (string [] values) => Values = values;

			internal string [] Values { get; }
		}

		/// <summary>Permission name to granted, as a launcher of RequestMultiplePermissions answers.</summary>
		internal sealed class PermissionMap : Java.Lang.Object
		{
			internal PermissionMap (IDictionary<string, bool> values) => Values = values;

			internal IDictionary<string, bool> Values { get; }

			public override string ToString () => "{" + string.Join (", ", Values.Select (v => v.Key + "=" + (v.Value ? "true" : "false"))) + "}";
		}

		internal sealed class BooleanValue : Java.Lang.Object
		{
			internal BooleanValue (bool value) => Value = value;

			internal bool Value { get; }

			public override string ToString () => Value ? "true" : "false";

			public override bool Equals (object obj) => obj is BooleanValue other ? other.Value == Value : obj is bool b && b == Value;

			public override int GetHashCode () => Value.GetHashCode ();
		}
	}
}

namespace AndroidX.Activity.Result
{
	public static partial class ActivityResultLauncherExtensions
	{
		/// <summary>Launches with a string array as input (the permissions to ask for).</summary>
		public static void Launch (this ActivityResultLauncher launcher, string [] input) => launcher.Launch (new ActivityResultContracts.StringArray (input), null);
	}
}

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/ActivityOptionsCompat", DoNotGenerateAcw = true)]
	public partial class ActivityOptionsCompat : Java.Lang.Object
	{
		protected ActivityOptionsCompat ()
		{
		}

		public static ActivityOptionsCompat MakeBasic () => new ActivityOptionsCompat ();

		public virtual Bundle ToBundle () => new Bundle ();
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		ActionBar supportActionBar;

		public AppCompatActivity ()
		{
		}

		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public ActionBar SupportActionBar => supportActionBar;

		public virtual void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) => supportActionBar = toolbar == null ? null : new ToolbarActionBar (toolbar, this);

		/// <summary>
		/// Up acts as Back here, unlike AppCompat, which goes to the parent activity and returns
		/// false when there is none.
		/// </summary>
		public virtual bool OnSupportNavigateUp ()
		{
			OnBackPressed ();
			return true;
		}

		public virtual void SupportInvalidateOptionsMenu () => InvalidateOptionsMenu ();

		/// <summary>The up button of the action bar: the Home item, else OnSupportNavigateUp.</summary>
		internal void NavigateUp ()
		{
			var item = new MenuItem (0, global::Android.Resource.Id.Home, null);
			if (!OnOptionsItemSelected (item))
				OnSupportNavigateUp ();
		}
	}

	/// <summary>The bar at the top of an activity.</summary>
	[Register ("androidx/appcompat/app/ActionBar", DoNotGenerateAcw = true)]
	public abstract partial class ActionBar : Java.Lang.Object
	{
		public abstract string Title { get; set; }

		public abstract string Subtitle { get; set; }

		public abstract bool IsShowing { get; }

		public abstract void Show ();

		public abstract void Hide ();

		public abstract void SetDisplayHomeAsUpEnabled (bool showHomeAsUp);

		public abstract void SetDisplayShowTitleEnabled (bool showTitle);

		public abstract void SetDisplayShowHomeEnabled (bool showHome);

		public abstract void SetHomeButtonEnabled (bool enabled);

		public abstract void SetHomeAsUpIndicator (int resId);

		public abstract void SetHomeAsUpIndicator (Android.Graphics.Drawables.Drawable indicator);

		public abstract void SetHomeActionContentDescription (int resId);

		public void SetTitle (int resId) => Title = Android.App.Application.Context.GetString (resId);

		public float Elevation { get; set; }
	}

	/// <summary>An action bar that is the toolbar the activity gave to SetSupportActionBar.</summary>
	internal sealed class ToolbarActionBar : ActionBar
	{
		readonly AndroidX.AppCompat.Widget.Toolbar toolbar;
		readonly AppCompatActivity activity;
		bool homeAsUp;

		internal ToolbarActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar, AppCompatActivity activity)
		{
			this.toolbar = toolbar;
			this.activity = activity;
			if (toolbar.Title == null && activity.Title != null)
				toolbar.Title = activity.Title;
		}

		public override string Title {
			get => toolbar.Title;
			set => toolbar.Title = value;
		}

		public override string Subtitle {
			get => toolbar.Subtitle;
			set => toolbar.Subtitle = value;
		}

		public override bool IsShowing => toolbar.Visibility == ViewStates.Visible;

		public override void Show () => toolbar.Visibility = ViewStates.Visible;

		public override void Hide () => toolbar.Visibility = ViewStates.Gone;

		public override void SetDisplayHomeAsUpEnabled (bool showHomeAsUp)
		{
			homeAsUp = showHomeAsUp;
			if (showHomeAsUp)
				toolbar.SetNavigationOnClickListenerInternal (() => activity.NavigateUp ());
			else
				toolbar.SetNavigationOnClickListenerInternal (null);
		}

		public override void SetDisplayShowTitleEnabled (bool showTitle) => toolbar.ShowTitle = showTitle;

		/// <summary>
		/// This is ignored here, unlike AppCompat, which changes the bar's display options.
		/// </summary>
		public override void SetDisplayShowHomeEnabled (bool showHome)
		{
		}

		public override void SetHomeButtonEnabled (bool enabled)
		{
		}

		public override void SetHomeAsUpIndicator (int resId) => toolbar.SetNavigationIcon (resId);

		public override void SetHomeAsUpIndicator (Android.Graphics.Drawables.Drawable indicator) => toolbar.NavigationIcon = indicator;

		public override void SetHomeActionContentDescription (int resId) => toolbar.NavigationContentDescription = activity.GetString (resId);
	}
}
