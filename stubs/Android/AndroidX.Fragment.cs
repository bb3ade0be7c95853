// Stand-in for the AndroidX Fragment library: fragments follow their activity's lifecycle; a transaction (run on the
// UI loop when committed) adds, replaces or removes them, building each fragment's view (OnCreateView) into its
// container; the back stack undoes transactions; a dialog fragment shows its view in a dialog.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
	/// <summary>The steps of a fragment's life, in order.</summary>
	internal enum FragmentState
	{
		Initializing = 0,
		Attached = 1,
		Created = 2,
		ViewCreated = 3,
		ActivityCreated = 4,
		Started = 5,
		Resumed = 7,
	}

	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public partial class FragmentActivity : AndroidX.Activity.ComponentActivity
	{
		FragmentManager supportFragmentManager;

		public FragmentActivity ()
		{
		}

		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public FragmentManager SupportFragmentManager => supportFragmentManager ?? (supportFragmentManager = new FragmentManagerImpl (this, null));

		public virtual void OnAttachFragment (Fragment fragment)
		{
		}

		internal override void DispatchLifecycle (ActivityState state)
		{
			switch (state) {
			case ActivityState.Created:
				base.DispatchLifecycle (state);
				SupportFragmentManager.DispatchState (FragmentState.ActivityCreated);
				break;
			case ActivityState.Started:
				SupportFragmentManager.DispatchState (FragmentState.Started);
				base.DispatchLifecycle (state);
				break;
			case ActivityState.Resumed:
				SupportFragmentManager.DispatchState (FragmentState.Resumed);
				base.DispatchLifecycle (state);
				break;
			case ActivityState.Paused:
				SupportFragmentManager.DispatchState (FragmentState.Started);
				base.DispatchLifecycle (state);
				break;
			case ActivityState.Stopped:
				SupportFragmentManager.DispatchState (FragmentState.ActivityCreated);
				base.DispatchLifecycle (state);
				break;
			case ActivityState.Destroyed:
				SupportFragmentManager.DispatchState (FragmentState.Initializing);
				SupportFragmentManager.IsDestroyed = true;
				base.DispatchLifecycle (state);
				break;
			default:
				base.DispatchLifecycle (state);
				break;
			}
		}

		/// <summary>Back pops the fragment back stack first.</summary>
		internal override void OnBackPressedFallback ()
		{
			if (supportFragmentManager != null && supportFragmentManager.PopBackStackImmediate ())
				return;
			base.OnBackPressedFallback ();
		}

		internal override bool DispatchActivityResultToTarget (object target, int requestCode, Result resultCode, Intent data)
		{
			if (target is Fragment fragment) {
				fragment.OnActivityResult (requestCode, resultCode, data);
				return true;
			}
			return base.DispatchActivityResultToTarget (target, requestCode, resultCode, data);
		}

		public override void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults)
		{
			base.OnRequestPermissionsResult (requestCode, permissions, grantResults);
		}
	}

	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public partial class Fragment : Java.Lang.Object, ILifecycleOwner, IViewModelStoreOwner, IActivityResultCaller
	{
		readonly int contentLayoutId;
		LifecycleRegistry lifecycle;
		ViewModelStore viewModelStore;
		FragmentManager childFragmentManager;
		Bundle arguments;

		public Fragment ()
		{
		}

		public Fragment (int contentLayoutId) => this.contentLayoutId = contentLayoutId;

		protected Fragment (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		internal FragmentState State { get; set; }

		internal FragmentManager Manager { get; set; }

		internal FragmentActivity Host { get; set; }

		internal int ContainerId { get; set; }

		internal bool FromLayout { get; set; }

		internal bool Removing { get; set; }

		public FragmentActivity Activity => Host;

		public Context Context => Host;

		public Resources Resources => RequireContext ().Resources;

		public Bundle Arguments {
			get => arguments;
			set {
				if (Manager != null && State >= FragmentState.Created)
					throw new Java.Lang.IllegalStateException ("Fragment already added and state has been saved");
				arguments = value;
			}
		}

		public View View { get; internal set; }

		public string Tag { get; internal set; }

		public int Id => ContainerId;

		public bool IsAdded => Host != null && Manager != null && Manager.Contains (this);

		public bool IsDetached { get; internal set; }

		public bool IsHidden { get; internal set; }

		public bool IsRemoving => Removing;

		public bool IsInLayout => FromLayout;

		public bool IsResumed => State >= FragmentState.Resumed;

		public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

		/// <summary>
		/// Always false in this stub, since it never saves state; AndroidX answers true once the
		/// fragment's state has been saved.
		/// </summary>
		public bool IsStateSaved => false;

		public bool RetainInstance { get; set; }

		public bool HasOptionsMenu { get; private set; }

		public void SetHasOptionsMenu (bool hasMenu) => HasOptionsMenu = hasMenu;

		public bool UserVisibleHint { get; set; } = true;

		public bool MenuVisibility { get; private set; } = true;

		public virtual void SetMenuVisibility (bool menuVisible) => MenuVisibility = menuVisible;

		public Fragment ParentFragment => Manager?.Parent;

		public FragmentManager ParentFragmentManager => Manager ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not associated with a fragment manager.");

		[Obsolete ("deprecated")]
		public FragmentManager FragmentManager => Manager;

		public FragmentManager ChildFragmentManager {
			get {
				if (Host == null)
					throw new Java.Lang.IllegalStateException ("Fragment " + this + " has not been attached yet.");
				return childFragmentManager ?? (childFragmentManager = new FragmentManagerImpl (Host, this));
			}
		}

		internal FragmentManager ChildManagerIfAny => childFragmentManager;

		public Fragment TargetFragment { get; private set; }

		public int TargetRequestCode { get; private set; }

		public void SetTargetFragment (Fragment fragment, int requestCode)
		{
			TargetFragment = fragment;
			TargetRequestCode = requestCode;
		}

		public virtual Lifecycle.Lifecycle Lifecycle => lifecycle ?? (lifecycle = new LifecycleRegistry (this));

		LifecycleRegistry Registry => (LifecycleRegistry) Lifecycle;

		/// <summary>The fragment's view's lifecycle; here the fragment's own.</summary>
		public ILifecycleOwner ViewLifecycleOwner => this;

		public ViewModelStore ViewModelStore => viewModelStore ?? (viewModelStore = new ViewModelStore ());

		public FragmentActivity RequireActivity () => Host ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to an activity.");

		public Context RequireContext () => Host ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to a context.");

		public View RequireView () => View ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " did not return a View from onCreateView() or this was called before onCreateView().");

		public Bundle RequireArguments () => arguments ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " does not have any arguments.");

		public Fragment RequireParentFragment () => ParentFragment ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " is not a child Fragment.");

		public string GetString (int resId) => RequireContext ().GetString (resId);

		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => RequireContext ().GetString (resId, formatArgs);

		public LayoutInflater LayoutInflater => OnGetLayoutInflater (null);

		public virtual LayoutInflater OnGetLayoutInflater (Bundle savedInstanceState) => LayoutInflater.From (RequireContext ());

		public virtual void OnAttach (Context context)
		{
		}

		public virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) =>
			contentLayoutId != 0 ? inflater.Inflate (contentLayoutId, container, false) : null;

		public virtual void OnViewCreated (View view, Bundle savedInstanceState)
		{
		}

		[Obsolete ("deprecated")]
		public virtual void OnActivityCreated (Bundle savedInstanceState)
		{
		}

		public virtual void OnViewStateRestored (Bundle savedInstanceState)
		{
		}

		public virtual void OnStart ()
		{
		}

		public virtual void OnResume ()
		{
		}

		public virtual void OnPause ()
		{
		}

		public virtual void OnStop ()
		{
		}

		public virtual void OnDestroyView ()
		{
		}

		public virtual void OnDestroy ()
		{
		}

		public virtual void OnDetach ()
		{
		}

		public virtual void OnHiddenChanged (bool hidden)
		{
		}

		public virtual void OnSaveInstanceState (Bundle outState)
		{
		}

		public virtual void OnConfigurationChanged (Configuration newConfig)
		{
		}

		public virtual void OnLowMemory ()
		{
		}

		public virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults)
		{
		}

		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
		}

		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		public void StartActivity (Intent intent) => RequireActivity ().StartActivity (intent);

		public void StartActivity (Intent intent, Bundle options) => RequireActivity ().StartActivity (intent, options);

		public void StartActivityForResult (Intent intent, int requestCode) => ActivityStack.Start (RequireActivity (), intent, requestCode, this);

		/// <summary>
		/// The options bundle is dropped in this stub; AndroidX passes it on to the activity start.
		/// </summary>
		public void StartActivityForResult (Intent intent, int requestCode, Bundle options) => StartActivityForResult (intent, requestCode);

		public void RequestPermissions (string [] permissions, int requestCode)
		{
			var activity = RequireActivity ();
			UiLoop.Post (() => {
				var results = permissions.Select (p => activity.CheckSelfPermission (p) == Permission.Granted || (ActivityStack.PermissionAnswer?.Invoke (p) ?? false) ? Permission.Granted : Permission.Denied).ToArray ();
				for (int i = 0; i < permissions.Length; i++)
					PackageManagerGrant (permissions [i], results [i] == Permission.Granted);
				if (IsAdded)
					OnRequestPermissionsResult (requestCode, permissions, results);
			});
		}

		static void PackageManagerGrant (string permission, bool granted) => PackageManager.SetGranted (permission, granted);

		/// <summary>
		/// Always false in this stub; AndroidX asks the host whether a rationale should be shown.
		/// </summary>
		public bool ShouldShowRequestPermissionRationale (string permission) => false;

		public ActivityResultLauncher RegisterForActivityResult (ActivityResultContract contract, IActivityResultCallback callback) =>
			new FragmentLauncher (this, contract, callback);

		/// <summary>
		/// The registry argument is ignored in this stub and the launcher registers with the
		/// activity on first launch; AndroidX registers with the registry it is given.
		/// </summary>
		public ActivityResultLauncher RegisterForActivityResult (ActivityResultContract contract, ActivityResultRegistry registry, IActivityResultCallback callback) =>
			new FragmentLauncher (this, contract, callback);

		/// <summary>A launcher registered before the fragment has its activity: it registers with the activity on first launch.</summary>
		sealed class FragmentLauncher : ActivityResultLauncher
		{
			readonly Fragment fragment;
			readonly ActivityResultContract contract;
			readonly IActivityResultCallback callback;
			ActivityResultLauncher inner;

			internal FragmentLauncher (Fragment fragment, ActivityResultContract contract, IActivityResultCallback callback)
			{
				this.fragment = fragment;
				this.contract = contract;
				this.callback = callback;
			}

			public override ActivityResultContract Contract => contract;

			public override void Launch (Java.Lang.Object input, AndroidX.Core.App.ActivityOptionsCompat options)
			{
				if (inner == null)
					inner = fragment.RequireActivity ().RegisterForActivityResult (contract, callback);
				inner.Launch (input, options);
			}

			public override void Unregister () => inner?.Unregister ();
		}

		public override string ToString () => GetType ().Name + "{" + (Tag != null ? " tag=" + Tag : "") + (ContainerId != 0 ? " id=0x" + ContainerId.ToString ("x") : "") + " }";

		// Lifecycle steps as the fragment manager runs them.

		internal void PerformAttach (FragmentActivity host, FragmentManager manager)
		{
			Host = host;
			Manager = manager;
			OnAttach (host);
			host.OnAttachFragment (this);
			State = FragmentState.Attached;
		}

		internal void PerformCreate ()
		{
			// The saved state is always null here, because this stub never restores a fragment;
			// AndroidX passes the saved bundle when it recreates one.
			OnCreate (null);
			State = FragmentState.Created;
			Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Create);
			childFragmentManager?.DispatchState (FragmentState.Created);
		}

		internal virtual void PerformCreateView (ViewGroup container)
		{
			var view = OnCreateView (OnGetLayoutInflater (null), container, null);
			View = view;
			if (view != null) {
				PlaceView (view, container);
				if (IsHidden)
					view.Visibility = ViewStates.Gone;
				OnViewCreated (view, null);
			}
			State = FragmentState.ViewCreated;
			childFragmentManager?.DispatchState (FragmentState.ViewCreated);
		}

		/// <summary>Puts the view just made where it shows, before OnViewCreated: in its container.</summary>
		internal virtual void PlaceView (View view, ViewGroup container)
		{
			if (container != null && view.Parent == null)
				container.AddView (view);
		}

		internal virtual void PerformActivityCreated ()
		{
#pragma warning disable CS0618
			OnActivityCreated (null);
#pragma warning restore CS0618
			OnViewStateRestored (null);
			State = FragmentState.ActivityCreated;
			childFragmentManager?.DispatchState (FragmentState.ActivityCreated);
		}

		internal virtual void PerformStart ()
		{
			OnStart ();
			State = FragmentState.Started;
			Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Start);
			childFragmentManager?.DispatchState (FragmentState.Started);
		}

		internal void PerformResume ()
		{
			OnResume ();
			State = FragmentState.Resumed;
			Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Resume);
			childFragmentManager?.DispatchState (FragmentState.Resumed);
		}

		internal void PerformPause ()
		{
			childFragmentManager?.DispatchState (FragmentState.Started);
			Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Pause);
			OnPause ();
			State = FragmentState.Started;
		}

		internal virtual void PerformStop ()
		{
			childFragmentManager?.DispatchState (FragmentState.ActivityCreated);
			Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Stop);
			OnStop ();
			State = FragmentState.ActivityCreated;
		}

		internal virtual void PerformDestroyView ()
		{
			childFragmentManager?.DispatchState (FragmentState.Created);
			OnDestroyView ();
			if (View?.Parent is ViewGroup parent)
				parent.RemoveView (View);
			View = null;
			State = FragmentState.Created;
		}

		internal void PerformDestroy ()
		{
			childFragmentManager?.DispatchState (FragmentState.Initializing);
			Registry.HandleLifecycleEvent (AndroidX.Lifecycle.Lifecycle.Event.Destroy);
			OnDestroy ();
			viewModelStore?.Clear ();
			State = FragmentState.Attached;
		}

		internal void PerformDetach ()
		{
			OnDetach ();
			State = FragmentState.Initializing;
			Host = null;
			Manager = null;
		}
	}

	/// <summary>Keeps the fragments of an activity (or of a parent fragment) and runs their transactions.</summary>
	[Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
	public abstract partial class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity host;
		readonly List<Fragment> added = new List<Fragment> ();
		readonly List<BackStackRecord> backStack = new List<BackStackRecord> ();
		readonly List<BackStackRecord> pending = new List<BackStackRecord> ();
		readonly List<IOnBackStackChangedListener> backStackListeners = new List<IOnBackStackChangedListener> ();
		FragmentState hostState;
		bool executing;
		int nextBackStackId;

		internal FragmentManager (FragmentActivity host, Fragment parent)
		{
			this.host = host;
			Parent = parent;
			hostState = parent == null ? MapActivityState (host.State) : parent.State;
		}

		protected FragmentManager (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static FragmentState MapActivityState (ActivityState state)
		{
			switch (state) {
			case ActivityState.Created:
			case ActivityState.Stopped:
				return FragmentState.ActivityCreated;
			case ActivityState.Started:
			case ActivityState.Paused:
				return FragmentState.Started;
			case ActivityState.Resumed:
				return FragmentState.Resumed;
			case ActivityState.Destroyed:
				return FragmentState.Initializing;
			default:
				return FragmentState.Created;
			}
		}

		internal Fragment Parent { get; }

		public IList<Fragment> Fragments => added.ToList ();

		public bool IsDestroyed { get; internal set; }

		/// <summary>
		/// Always false in this stub; AndroidX answers true between saving state and the next
		/// start, and then commits that do not allow state loss throw.
		/// </summary>
		public bool IsStateSaved => false;

		public int BackStackEntryCount => backStack.Count;

		public IBackStackEntry GetBackStackEntryAt (int index) => backStack [index];

		public Fragment PrimaryNavigationFragment { get; internal set; }

		internal bool Contains (Fragment fragment) => added.Contains (fragment);

		public FragmentTransaction BeginTransaction () => new BackStackRecord (this);

		public Fragment FindFragmentById (int id)
		{
			ExecuteIfIdle ();
			return added.LastOrDefault (f => f.ContainerId == id)
				?? added.Select (f => f.ChildManagerIfAny?.FindFragmentById (id)).FirstOrDefault (f => f != null);
		}

		public Fragment FindFragmentByTag (string tag)
		{
			if (tag == null)
				return null;
			ExecuteIfIdle ();
			return added.LastOrDefault (f => f.Tag == tag)
				?? backStack.SelectMany (r => r.RemovedFragments).LastOrDefault (f => f.Tag == tag);
		}

		void ExecuteIfIdle ()
		{
		}

		public bool ExecutePendingTransactions ()
		{
			if (executing)
				return false;
			bool any = false;
			while (pending.Count > 0) {
				var record = pending [0];
				pending.RemoveAt (0);
				Execute (record);
				any = true;
			}
			return any;
		}

		internal int Schedule (BackStackRecord record, bool now)
		{
			if (IsDestroyed)
				throw new Java.Lang.IllegalStateException ("FragmentManager has been destroyed");
			int id = record.AddToBackStackRequested ? nextBackStackId++ : -1;
			record.BackStackId = id;
			if (now) {
				Execute (record);
			} else {
				pending.Add (record);
				UiLoop.Post (() => {
					if (pending.Remove (record))
						Execute (record);
				});
			}
			return id;
		}

		void Execute (BackStackRecord record)
		{
			executing = true;
			try {
				record.Run (this, false);
				if (record.AddToBackStackRequested) {
					backStack.Add (record);
					NotifyBackStackChanged ();
				}
			} finally {
				executing = false;
			}
		}

		public void PopBackStack () => UiLoop.Post (() => PopBackStackImmediate ());

		public void PopBackStack (string name, int flags) => UiLoop.Post (() => PopBackStackImmediate (name, flags));

		public void PopBackStack (int id, int flags) => UiLoop.Post (() => PopTo (backStack.FindIndex (r => r.BackStackId == id), flags));

		public bool PopBackStackImmediate ()
		{
			ExecutePendingTransactions ();
			if (backStack.Count == 0)
				return false;
			var record = backStack [backStack.Count - 1];
			backStack.RemoveAt (backStack.Count - 1);
			record.Run (this, true);
			NotifyBackStackChanged ();
			return true;
		}

		public const int PopBackStackInclusive = 1;

		public bool PopBackStackImmediate (string name, int flags)
		{
			ExecutePendingTransactions ();
			int index = name == null ? (flags & PopBackStackInclusive) != 0 ? 0 : backStack.Count - 1 : backStack.FindLastIndex (r => r.Name == name);
			return PopTo (index, name == null && (flags & PopBackStackInclusive) == 0 ? PopBackStackInclusive : flags);
		}

		bool PopTo (int index, int flags)
		{
			if (index < 0 || index >= backStack.Count)
				return false;
			int keep = (flags & PopBackStackInclusive) != 0 ? index : index + 1;
			if (keep >= backStack.Count)
				return false;
			while (backStack.Count > keep) {
				var record = backStack [backStack.Count - 1];
				backStack.RemoveAt (backStack.Count - 1);
				record.Run (this, true);
			}
			NotifyBackStackChanged ();
			return true;
		}

		public void AddOnBackStackChangedListener (IOnBackStackChangedListener listener) => backStackListeners.Add (listener);

		public void RemoveOnBackStackChangedListener (IOnBackStackChangedListener listener) => backStackListeners.Remove (listener);

		public event EventHandler BackStackChanged;

		void NotifyBackStackChanged ()
		{
			foreach (var listener in backStackListeners.ToList ())
				listener.OnBackStackChanged ();
			BackStackChanged?.Invoke (this, EventArgs.Empty);
		}

		/// <summary>The fragment manager moved with its host: every fragment follows as far as it may go.</summary>
		internal void DispatchState (FragmentState state)
		{
			hostState = state;
			ExecutePendingTransactions ();
			var fragments = state < FragmentState.Created ? added.AsEnumerable ().Reverse ().ToList () : added.ToList ();
			foreach (var fragment in fragments)
				MoveToState (fragment, TargetState (fragment));
			if (state == FragmentState.Initializing) {
				foreach (var fragment in fragments)
					added.Remove (fragment);
			}
		}

		FragmentState TargetState (Fragment fragment)
		{
			if (fragment.Removing)
				return FragmentState.Initializing;
			var target = hostState;
			// A layout's fragment keeps the view it was inflated with while its host is still being created.
			if (fragment.FromLayout && fragment.View != null && target == FragmentState.Created)
				target = FragmentState.ViewCreated;
			if (fragment.IsDetached && target > FragmentState.Created)
				target = FragmentState.Created;
			return target;
		}

		ViewGroup FindContainer (Fragment fragment)
		{
			if (fragment.ContainerId == 0)
				return null;
			View found = Parent != null ? Parent.View?.FindViewById (fragment.ContainerId) : host.FindViewById (fragment.ContainerId);
			if (found == null && fragment.FromLayout)
				return null;
			if (found == null) {
				var name = AppResources.GetEntryName (fragment.ContainerId) ?? "0x" + fragment.ContainerId.ToString ("x");
				throw new Java.Lang.IllegalArgumentException ("No view found for id " + name + " for fragment " + fragment);
			}
			return found as ViewGroup ?? throw new Java.Lang.IllegalArgumentException ("View for id " + AppResources.GetEntryName (fragment.ContainerId) + " is not a ViewGroup for fragment " + fragment);
		}

		internal void MoveToState (Fragment fragment, FragmentState target)
		{
			while (fragment.State < target) {
				switch (fragment.State) {
				case FragmentState.Initializing:
					fragment.PerformAttach (host, this);
					break;
				case FragmentState.Attached:
					fragment.PerformCreate ();
					break;
				case FragmentState.Created:
					if (fragment.FromLayout && fragment.View != null)
						fragment.State = FragmentState.ViewCreated;
					else
						fragment.PerformCreateView (FindContainer (fragment));
					break;
				case FragmentState.ViewCreated:
					fragment.PerformActivityCreated ();
					break;
				case FragmentState.ActivityCreated:
					fragment.PerformStart ();
					break;
				case FragmentState.Started:
					fragment.PerformResume ();
					break;
				default:
					return;
				}
			}
			while (fragment.State > target) {
				switch (fragment.State) {
				case FragmentState.Resumed:
					fragment.PerformPause ();
					break;
				case FragmentState.Started:
					fragment.PerformStop ();
					break;
				case FragmentState.ActivityCreated:
				case FragmentState.ViewCreated:
					fragment.PerformDestroyView ();
					break;
				case FragmentState.Created:
					if (target > FragmentState.Attached) {
						fragment.State = target;
						return;
					}
					fragment.PerformDestroy ();
					break;
				case FragmentState.Attached:
					fragment.PerformDetach ();
					break;
				default:
					return;
				}
			}
		}

		internal void AddFragment (Fragment fragment)
		{
			if (added.Contains (fragment))
				throw new Java.Lang.IllegalStateException ("Fragment already added: " + fragment);
			fragment.Removing = false;
			added.Add (fragment);
			MoveToState (fragment, TargetState (fragment));
		}

		internal void RemoveFragment (Fragment fragment)
		{
			if (!added.Contains (fragment))
				return;
			fragment.Removing = true;
			MoveToState (fragment, FragmentState.Initializing);
			added.Remove (fragment);
			fragment.Removing = false;
		}

		internal IEnumerable<Fragment> FragmentsIn (int containerId) => added.Where (f => f.ContainerId == containerId).ToList ();

		internal void SetHidden (Fragment fragment, bool hidden)
		{
			if (fragment.IsHidden == hidden)
				return;
			fragment.IsHidden = hidden;
			if (fragment.View != null)
				fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
			fragment.OnHiddenChanged (hidden);
		}

		internal void SetDetached (Fragment fragment, bool detached)
		{
			fragment.IsDetached = detached;
			if (added.Contains (fragment))
				MoveToState (fragment, TargetState (fragment));
		}

		/// <summary>A fragment named in a layout (&lt;fragment android:name=...&gt;): made, added and given its view, in a frame with the element's id.</summary>
		internal static View InflateLayoutFragment (Context context, string className, IAttributeSet attrs, ViewGroup parent)
		{
			var activity = context as FragmentActivity
				?? throw new InflateException ("Binary XML file: fragment " + className + " needs a FragmentActivity, not " + context?.GetType ().Name);
			var type = FindFragmentType (className) ?? throw new InflateException ("Binary XML file: Error inflating class fragment: " + className + " not found");
			var idText = attrs.GetAttributeValue (AppResources.AndroidNamespace, "id");
			int id = idText == null ? 0 : AppResources.ResolveReference (idText);
			var holder = new FrameLayout (context, attrs);
			var manager = activity.SupportFragmentManager;
			var fragment = (Fragment) Activator.CreateInstance (type, true);
			fragment.ContainerId = id;
			fragment.Tag = attrs.GetAttributeValue (AppResources.AndroidNamespace, "tag");
			fragment.FromLayout = true;
			manager.AddInLayout (fragment, holder);
			return holder;
		}

		void AddInLayout (Fragment fragment, FrameLayout holder)
		{
			added.Add (fragment);
			MoveToState (fragment, FragmentState.Created);
			fragment.PerformCreateView (holder);
			MoveToState (fragment, TargetState (fragment));
		}

		static Type FindFragmentType (string className)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (assembly.IsDynamic)
					continue;
				Type [] types;
				try {
					types = assembly.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var type in types) {
					if (typeof (Fragment).IsAssignableFrom (type) && string.Equals (type.FullName?.Replace ('+', '.'), className, StringComparison.OrdinalIgnoreCase))
						return type;
				}
			}
			return null;
		}

		[Register ("androidx/fragment/app/FragmentManager$OnBackStackChangedListener", DoNotGenerateAcw = true)]
		public partial interface IOnBackStackChangedListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnBackStackChanged ();
		}

		[Register ("androidx/fragment/app/FragmentManager$BackStackEntry", DoNotGenerateAcw = true)]
		public partial interface IBackStackEntry : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			int Id { get; }

			string Name { get; }
		}
	}

	internal sealed class FragmentManagerImpl : FragmentManager
	{
		internal FragmentManagerImpl (FragmentActivity host, Fragment parent)
			: base (host, parent)
		{
		}
	}

	[Register ("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
	public abstract partial class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitNone = 0;
		public const int TransitFragmentOpen = 4097;
		public const int TransitFragmentClose = 8194;
		public const int TransitFragmentFade = 4099;

		internal enum OpKind
		{
			Add,
			Replace,
			Remove,
			Hide,
			Show,
			Detach,
			Attach,
		}

		internal readonly List<(OpKind Kind, Fragment Fragment, int ContainerId, string Tag)> Ops = new List<(OpKind, Fragment, int, string)> ();
		bool committed;

		protected FragmentTransaction ()
		{
		}

		internal bool AddToBackStackRequested { get; private set; }

		internal string Name { get; private set; }

		FragmentTransaction Op (OpKind kind, Fragment fragment, int containerId, string tag)
		{
			if (fragment == null)
				throw new Java.Lang.IllegalArgumentException ("Cannot " + kind + " a null fragment");
			Ops.Add ((kind, fragment, containerId, tag));
			return this;
		}

		public FragmentTransaction Add (Fragment fragment, string tag) => Op (OpKind.Add, fragment, 0, tag);

		public FragmentTransaction Add (int containerViewId, Fragment fragment) => Op (OpKind.Add, fragment, containerViewId, null);

		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Op (OpKind.Add, fragment, containerViewId, tag);

		public FragmentTransaction Replace (int containerViewId, Fragment fragment) => Op (OpKind.Replace, fragment, containerViewId, null);

		public FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag) => Op (OpKind.Replace, fragment, containerViewId, tag);

		public FragmentTransaction Remove (Fragment fragment) => Op (OpKind.Remove, fragment, 0, null);

		public FragmentTransaction Hide (Fragment fragment) => Op (OpKind.Hide, fragment, 0, null);

		public FragmentTransaction Show (Fragment fragment) => Op (OpKind.Show, fragment, 0, null);

		public FragmentTransaction Detach (Fragment fragment) => Op (OpKind.Detach, fragment, 0, null);

		public FragmentTransaction Attach (Fragment fragment) => Op (OpKind.Attach, fragment, 0, null);

		public FragmentTransaction AddToBackStack (string name)
		{
			AddToBackStackRequested = true;
			Name = name;
			return this;
		}

		public FragmentTransaction DisallowAddToBackStack ()
		{
			if (AddToBackStackRequested)
				throw new Java.Lang.IllegalStateException ("This transaction is already being added to the back stack");
			return this;
		}

		public bool IsEmpty => Ops.Count == 0;

		/// <summary>
		/// Animations are ignored in this stub, which changes fragments without them; AndroidX
		/// plays them when the transaction runs.
		/// </summary>
		public FragmentTransaction SetCustomAnimations (int enter, int exit) => this;

		public FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;

		/// <summary>
		/// The transition style is ignored in this stub; AndroidX uses it to choose the animations.
		/// </summary>
		public FragmentTransaction SetTransition (int transit) => this;

		/// <summary>
		/// Ignored in this stub, which always runs the ops in order; AndroidX may reorder and merge
		/// ops when this is set.
		/// </summary>
		public FragmentTransaction SetReorderingAllowed (bool reorderingAllowed) => this;

		public FragmentTransaction SetPrimaryNavigationFragment (Fragment fragment)
		{
			primaryNavigation = fragment;
			return this;
		}

		internal Fragment primaryNavigation;

		public FragmentTransaction RunOnCommit (Action runnable)
		{
			onCommit.Add (runnable);
			return this;
		}

		internal readonly List<Action> onCommit = new List<Action> ();

		internal abstract int Submit (bool now);

		void CheckNotCommitted ()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException ("commit already called");
			committed = true;
		}

		/// <summary>Schedules the transaction on the UI loop; answers its back stack id, or -1.</summary>
		public int Commit ()
		{
			CheckNotCommitted ();
			return Submit (false);
		}

		public int CommitAllowingStateLoss () => Commit ();

		public void CommitNow ()
		{
			if (AddToBackStackRequested)
				throw new Java.Lang.IllegalStateException ("This transaction is already being added to the back stack");
			CheckNotCommitted ();
			Submit (true);
		}

		public void CommitNowAllowingStateLoss () => CommitNow ();
	}

	/// <summary>A transaction as kept on the back stack: it can run forward, and backward when popped.</summary>
	internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
	{
		readonly FragmentManager manager;
		readonly List<(int OpIndex, Fragment Fragment)> replaced = new List<(int, Fragment)> ();

		internal BackStackRecord (FragmentManager manager) => this.manager = manager;

		internal int BackStackId { get; set; } = -1;

		public int Id => BackStackId;

		string FragmentManager.IBackStackEntry.Name => Name;

		internal IEnumerable<Fragment> RemovedFragments => replaced.Select (r => r.Fragment);

		internal override int Submit (bool now) => manager.Schedule (this, now);

		internal void Run (FragmentManager fm, bool backwards)
		{
			if (!backwards) {
				replaced.Clear ();
				for (int i = 0; i < Ops.Count; i++) {
					var op = Ops [i];
					var fragment = op.Fragment;
					switch (op.Kind) {
					case OpKind.Add:
					case OpKind.Replace:
						if (op.Kind == OpKind.Replace) {
							foreach (var old in fm.FragmentsIn (op.ContainerId)) {
								if (old == fragment)
									continue;
								replaced.Add ((i, old));
								fm.RemoveFragment (old);
							}
						}
						if (fm.Contains (fragment))
							break;
						if (op.Tag != null) {
							if (fragment.Tag != null && fragment.Tag != op.Tag)
								throw new Java.Lang.IllegalStateException ("Can't change tag of fragment " + fragment + ": was " + fragment.Tag + " now " + op.Tag);
							fragment.Tag = op.Tag;
						}
						if (op.ContainerId != 0)
							fragment.ContainerId = op.ContainerId;
						fm.AddFragment (fragment);
						break;
					case OpKind.Remove:
						fm.RemoveFragment (fragment);
						break;
					case OpKind.Hide:
						fm.SetHidden (fragment, true);
						break;
					case OpKind.Show:
						fm.SetHidden (fragment, false);
						break;
					case OpKind.Detach:
						fm.SetDetached (fragment, true);
						break;
					case OpKind.Attach:
						fm.SetDetached (fragment, false);
						break;
					}
				}
				if (primaryNavigation != null)
					fm.PrimaryNavigationFragment = primaryNavigation;
				foreach (var action in onCommit)
					action ();
				return;
			}
			for (int i = Ops.Count - 1; i >= 0; i--) {
				var op = Ops [i];
				var fragment = op.Fragment;
				switch (op.Kind) {
				case OpKind.Add:
				case OpKind.Replace:
					fm.RemoveFragment (fragment);
					foreach (var old in replaced.Where (r => r.OpIndex == i).Select (r => r.Fragment))
						fm.AddFragment (old);
					break;
				case OpKind.Remove:
					fm.AddFragment (fragment);
					break;
				case OpKind.Hide:
					fm.SetHidden (fragment, false);
					break;
				case OpKind.Show:
					fm.SetHidden (fragment, true);
					break;
				case OpKind.Detach:
					fm.SetDetached (fragment, false);
					break;
				case OpKind.Attach:
					fm.SetDetached (fragment, true);
					break;
				}
			}
		}
	}

	/// <summary>A fragment shown in its own dialog: its view becomes the dialog's content.</summary>
	[Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
	public partial class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
	{
		public const int StyleNormal = 0;
		public const int StyleNoTitle = 1;
		public const int StyleNoFrame = 2;
		public const int StyleNoInput = 3;

		Dialog dialog;
		bool dismissed;
		bool shownByMe;
		bool viewDestroyed;

		public DialogFragment ()
		{
		}

		public DialogFragment (int contentLayoutId)
			: base (contentLayoutId)
		{
		}

		protected DialogFragment (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public Dialog Dialog => dialog;

		public bool Cancelable { get; set; } = true;

		public bool ShowsDialog { get; set; } = true;

		public int Theme { get; private set; }

		public int Style { get; private set; }

		public void SetStyle (int style, int theme)
		{
			Style = style;
			Theme = theme;
		}

		public Dialog RequireDialog () => dialog ?? throw new Java.Lang.IllegalStateException ("DialogFragment " + this + " does not have a Dialog.");

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new ComponentDialogForFragment (RequireContext (), Theme);

		/// <summary>Adds the fragment under tag; its dialog shows when the transaction runs.</summary>
		public virtual void Show (FragmentManager manager, string tag)
		{
			dismissed = false;
			shownByMe = true;
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public virtual int Show (FragmentTransaction transaction, string tag)
		{
			dismissed = false;
			shownByMe = true;
			transaction.Add (this, tag);
			return transaction.Commit ();
		}

		public virtual void ShowNow (FragmentManager manager, string tag)
		{
			dismissed = false;
			shownByMe = true;
			manager.BeginTransaction ().Add (this, tag).CommitNow ();
		}

		public virtual void Dismiss () => DismissInternal (false, false);

		public virtual void DismissAllowingStateLoss () => DismissInternal (true, false);

		/// <summary>
		/// Dismisses in this stub just as Dismiss does, so the removal is still posted to the UI
		/// loop; AndroidX commits the removal at once.
		/// </summary>
		public virtual void DismissNow () => DismissInternal (false, false);

		/// <summary>Closes the dialog; when the app closes it (not the dialog itself), OnDismiss is called as on a phone.</summary>
		void DismissInternal (bool allowStateLoss, bool fromOnDismiss)
		{
			if (dismissed)
				return;
			dismissed = true;
			shownByMe = false;
			if (dialog != null) {
				dialog.SetOnDismissListener (null);
				dialog.Dismiss ();
				if (!fromOnDismiss)
					OnDismiss (dialog);
			}
			viewDestroyed = true;
			if (Manager != null && Manager.Contains (this))
				Manager.BeginTransaction ().Remove (this).CommitAllowingStateLoss ();
		}

		public virtual void OnCancel (IDialogInterface dialog)
		{
		}

		public virtual void OnDismiss (IDialogInterface dialog)
		{
			if (!viewDestroyed)
				DismissInternal (true, true);
		}

		public override LayoutInflater OnGetLayoutInflater (Bundle savedInstanceState)
		{
			if (ShowsDialog && dialog == null && Host != null) {
				dialog = OnCreateDialog (savedInstanceState);
				// Only the title is taken away here; AndroidX also makes the window not focusable
				// and not touchable for StyleNoInput.
				if (Style == StyleNoTitle || Style == StyleNoInput)
					dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			}
			return base.OnGetLayoutInflater (savedInstanceState);
		}

		internal override void PerformCreateView (ViewGroup container)
		{
			if (ShowsDialog)
				OnGetLayoutInflater (null);
			base.PerformCreateView (ShowsDialog ? null : container);
		}

		/// <summary>A dialog's view becomes the dialog's content as soon as it is made, as AndroidX does.</summary>
		internal override void PlaceView (View view, ViewGroup container)
		{
			if (!ShowsDialog || dialog == null) {
				base.PlaceView (view, container);
				return;
			}
			if (view.Parent != null)
				throw new Java.Lang.IllegalStateException ("DialogFragment can not be attached to a container view");
			dialog.SetContentView (view);
		}

		internal override void PerformActivityCreated ()
		{
			base.PerformActivityCreated ();
			if (!ShowsDialog || dialog == null)
				return;
			dialog.OwnerActivity = Activity;
			dialog.SetCancelable (Cancelable);
			dialog.SetOnCancelListener (this);
			dialog.SetOnDismissListener (this);
		}

		internal override void PerformStart ()
		{
			base.PerformStart ();
			if (dialog != null && ShowsDialog) {
				viewDestroyed = false;
				dialog.Show ();
			}
		}

		internal override void PerformStop ()
		{
			base.PerformStop ();
			dialog?.Hide ();
		}

		internal override void PerformDestroyView ()
		{
			if (dialog != null) {
				viewDestroyed = true;
				dialog.SetOnDismissListener (null);
				dialog.Dismiss ();
				dialog = null;
			}
			base.PerformDestroyView ();
		}

		/// <summary>The plain dialog a dialog fragment makes; Back cancels it when the fragment is cancelable.</summary>
		sealed class ComponentDialogForFragment : AndroidX.AppCompat.App.AppCompatDialog
		{
			internal ComponentDialogForFragment (Context context, int theme)
				: base (context, theme)
			{
			}
		}
	}

}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatDialog", DoNotGenerateAcw = true)]
	public partial class AppCompatDialog : Dialog
	{
		public AppCompatDialog (Context context)
			: base (context)
		{
		}

		public AppCompatDialog (Context context, int theme)
			: base (context, theme)
		{
		}

		protected AppCompatDialog (Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener)
			: base (context, cancelable, cancelListener)
		{
		}

		protected AppCompatDialog (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Always true in this stub, and the feature is never requested; AndroidX answers whether
		/// the request succeeded.
		/// </summary>
		public bool SupportRequestWindowFeature (int featureId) => true;
	}

	[Register ("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
	public partial class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
	{
		public AppCompatDialogFragment ()
		{
		}

		protected AppCompatDialogFragment (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public override Dialog OnCreateDialog (Bundle savedInstanceState) => new AppCompatDialog (RequireContext (), Theme);
	}

	/// <summary>The AppCompat alert dialog: the same views and buttons as the platform's.</summary>
	[Register ("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
	public partial class AlertDialog : AppCompatDialog
	{
		readonly AlertParams alert;

		protected AlertDialog (Context context)
			: this (context, 0)
		{
		}

		protected AlertDialog (Context context, int themeResId)
			: this (context, themeResId, new AlertParams ())
		{
		}

		internal AlertDialog (Context context, int themeResId, AlertParams alert)
			: base (context, themeResId)
		{
			this.alert = alert;
		}

		protected AlertDialog (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
			alert = new AlertParams ();
		}

		internal override void DispatchOnCreate (Bundle savedInstanceState)
		{
			base.DispatchOnCreate (savedInstanceState);
			Window.SetContentView (alert.BuildContent (this, Context));
		}

		public Button GetButton (int whichButton) => alert.GetButton (whichButton);

		/// <summary>
		/// Always null in this stub, which builds no list; AndroidX gives the dialog's list view
		/// when the dialog has items.
		/// </summary>
		public ListView ListView => null;

		public void SetMessage (Java.Lang.ICharSequence message) => alert.SetMessage (this, message);

		public void SetMessage (string message) => SetMessage (message == null ? null : new Java.Lang.String (message));

		public override void SetTitle (Java.Lang.ICharSequence title)
		{
			base.SetTitle (title);
			alert.SetTitle (this, title);
		}

		public void SetView (View view) => alert.View = view;

		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => alert.Buttons [whichButton] = (text, handler, null);

		public void SetButton (int whichButton, Java.Lang.ICharSequence text, IDialogInterfaceOnClickListener listener) => alert.Buttons [whichButton] = (text?.ToString (), null, listener);

		public void SetIcon (int resId) => alert.IconId = resId;

		[Register ("androidx/appcompat/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public partial class Builder : AlertBuilder<Builder, AlertDialog>
		{
			public Builder (Context context)
				: this (context, 0)
			{
			}

			public Builder (Context context, int themeResId)
				: base (context, themeResId)
			{
			}

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			private protected override AlertDialog NewDialog () => new AlertDialog (Context, themeResId, p);
		}
	}
}
