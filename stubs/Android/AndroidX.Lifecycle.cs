// Stand-in for the AndroidX Lifecycle library: lifecycles that follow the activities and fragments the device runs,
// observers called on their events (also through [Lifecycle.Event.On*] methods), LiveData that tells active
// observers of new values, view models kept per owner, and the process lifecycle (started while any activity is).

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Runtime;

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/LifecycleObserver", DoNotGenerateAcw = true)]
	public partial interface ILifecycleObserver : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register ("androidx/lifecycle/LifecycleEventObserver", DoNotGenerateAcw = true)]
	public partial interface ILifecycleEventObserver : ILifecycleObserver
	{
		void OnStateChanged (ILifecycleOwner source, Lifecycle.Event e);
	}

	[Register ("androidx/lifecycle/LifecycleOwner", DoNotGenerateAcw = true)]
	public partial interface ILifecycleOwner : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		Lifecycle Lifecycle { get; }
	}

	[Register ("androidx/lifecycle/Lifecycle", DoNotGenerateAcw = true)]
	public abstract partial class Lifecycle : Java.Lang.Object
	{
		protected Lifecycle ()
		{
		}

		public abstract State CurrentState { get; }

		public abstract void AddObserver (ILifecycleObserver observer);

		public abstract void RemoveObserver (ILifecycleObserver observer);

		[Register ("androidx/lifecycle/Lifecycle$State", DoNotGenerateAcw = true)]
		public sealed partial class State : Java.Lang.Enum
		{
			State (string name, int ordinal)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
				Ordinal = ordinal;
			}

			public string Name { get; }

			public int Ordinal { get; }

			public bool IsAtLeast (State state) => Ordinal >= state.Ordinal;

			public override string ToString () => Name;

			public static State Destroyed { get; } = new State ("DESTROYED", 0);
			public static State Initialized { get; } = new State ("INITIALIZED", 1);
			public static State Created { get; } = new State ("CREATED", 2);
			public static State Started { get; } = new State ("STARTED", 3);
			public static State Resumed { get; } = new State ("RESUMED", 4);
		}

		[Register ("androidx/lifecycle/Lifecycle$Event", DoNotGenerateAcw = true)]
		public sealed partial class Event : Java.Lang.Enum
		{
			Event (string name, State target)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				Name = name;
				TargetState = target;
			}

			public string Name { get; }

			public State TargetState { get; }

			public override string ToString () => Name;

			internal static readonly Event Create = new Event ("ON_CREATE", State.Created);
			internal static readonly Event Start = new Event ("ON_START", State.Started);
			internal static readonly Event Resume = new Event ("ON_RESUME", State.Resumed);
			internal static readonly Event Pause = new Event ("ON_PAUSE", State.Started);
			internal static readonly Event Stop = new Event ("ON_STOP", State.Created);
			internal static readonly Event Destroy = new Event ("ON_DESTROY", State.Destroyed);

			/// <summary>
			/// An unknown name gives null in this stub, unlike a Java enum's valueOf, which throws
			/// IllegalArgumentException; ON_ANY is not among these events, so its name also gives
			/// null.
			/// </summary>
			public static Event ValueOf (string name) => new [] { Create, Start, Resume, Pause, Stop, Destroy }.FirstOrDefault (e => e.Name == name);

			/// <summary>Marks an observer method called on the event; the base of the On* attributes.</summary>
			[AttributeUsage (AttributeTargets.Method, AllowMultiple = true)]
			public abstract class EventAttribute : Attribute
			{
				internal abstract Event Event { get; }
			}

			public sealed class OnCreateAttribute : EventAttribute
			{
				internal override Event Event => Create;
			}

			public sealed class OnStartAttribute : EventAttribute
			{
				internal override Event Event => Start;
			}

			public sealed class OnResumeAttribute : EventAttribute
			{
				internal override Event Event => Resume;
			}

			public sealed class OnPauseAttribute : EventAttribute
			{
				internal override Event Event => Pause;
			}

			public sealed class OnStopAttribute : EventAttribute
			{
				internal override Event Event => Stop;
			}

			public sealed class OnDestroyAttribute : EventAttribute
			{
				internal override Event Event => Destroy;
			}

			public sealed class OnAnyAttribute : EventAttribute
			{
				internal override Event Event => null;
			}
		}
	}

	/// <summary>A lifecycle moved by its owner; observers added late catch up with the current state.</summary>
	[Register ("androidx/lifecycle/LifecycleRegistry", DoNotGenerateAcw = true)]
	public partial class LifecycleRegistry : Lifecycle
	{
		readonly ILifecycleOwner owner;
		readonly List<(ILifecycleObserver Observer, State State)> observers = new List<(ILifecycleObserver, State)> ();
		State state = State.Initialized;

		public LifecycleRegistry (ILifecycleOwner provider) => owner = provider;

		public override State CurrentState => state;

		public override void AddObserver (ILifecycleObserver observer)
		{
			if (observer == null || observers.Any (o => o.Observer == observer))
				return;
			var observerState = state == State.Destroyed ? State.Destroyed : State.Initialized;
			observers.Add ((observer, observerState));
			CatchUp (observer, observerState, state);
		}

		public override void RemoveObserver (ILifecycleObserver observer) => observers.RemoveAll (o => o.Observer == observer);

		public void HandleLifecycleEvent (Event e) => MoveTo (e.TargetState);

		public void SetCurrentState (State newState) => MoveTo (newState);

		void MoveTo (State target)
		{
			if (state == target)
				return;
			var from = state;
			state = target;
			// Observers are told in the order they were added, also when the state moves down;
			// AndroidX tells them in reverse order on the way down.
			foreach (var entry in observers.ToList ()) {
				int index = observers.FindIndex (o => o.Observer == entry.Observer);
				if (index < 0)
					continue;
				CatchUp (entry.Observer, observers [index].State, target);
			}
		}

		void CatchUp (ILifecycleObserver observer, State from, State to)
		{
			var current = from;
			while (current != to) {
				Event e;
				State next;
				if (current.Ordinal < to.Ordinal) {
					if (current == State.Initialized) {
						e = Event.Create;
						next = State.Created;
					} else if (current == State.Created) {
						e = Event.Start;
						next = State.Started;
					} else if (current == State.Started) {
						e = Event.Resume;
						next = State.Resumed;
					} else {
						break;
					}
				} else {
					if (current == State.Resumed) {
						e = Event.Pause;
						next = State.Started;
					} else if (current == State.Started) {
						e = Event.Stop;
						next = State.Created;
					} else if (current == State.Created) {
						e = Event.Destroy;
						next = State.Destroyed;
					} else {
						break;
					}
				}
				current = next;
				int index = observers.FindIndex (o => o.Observer == observer);
				if (index >= 0)
					observers [index] = (observer, current);
				Dispatch (observer, e);
			}
		}

		void Dispatch (ILifecycleObserver observer, Event e)
		{
			if (observer is ILifecycleEventObserver events)
				events.OnStateChanged (owner, e);
			foreach (var method in observer.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				foreach (Event.EventAttribute attribute in method.GetCustomAttributes (typeof (Event.EventAttribute), true)) {
					if (attribute.Event != null && attribute.Event != e)
						continue;
					var parameters = method.GetParameters ();
					var arguments = parameters.Length == 0 ? new object [0] : parameters.Length == 1 ? new object [] { owner } : new object [] { owner, e };
					method.Invoke (observer, arguments);
				}
			}
		}
	}

	/// <summary>The lifecycle of the whole process: started while any activity is started.</summary>
	[Register ("androidx/lifecycle/ProcessLifecycleOwner", DoNotGenerateAcw = true)]
	public sealed partial class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
	{
		internal static readonly ProcessLifecycleOwner Instance = new ProcessLifecycleOwner ();

		readonly LifecycleRegistry registry;

		ProcessLifecycleOwner ()
		{
			registry = new LifecycleRegistry (this);
			registry.HandleLifecycleEvent (Lifecycle.Event.Create);
		}

		public static ILifecycleOwner Get () => Instance;

		public Lifecycle Lifecycle => registry;

		internal void ApplicationStarted ()
		{
			registry.HandleLifecycleEvent (Lifecycle.Event.Start);
			registry.HandleLifecycleEvent (Lifecycle.Event.Resume);
		}

		internal void ApplicationStopped ()
		{
			registry.HandleLifecycleEvent (Lifecycle.Event.Pause);
			registry.HandleLifecycleEvent (Lifecycle.Event.Stop);
		}
	}

	[Register ("androidx/lifecycle/Observer", DoNotGenerateAcw = true)]
	public partial interface IObserver : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnChanged (Java.Lang.Object value);
	}

	/// <summary>A value that tells its observers when it changes, while their owners are at least started.</summary>
	[Register ("androidx/lifecycle/LiveData", DoNotGenerateAcw = true)]
	public abstract partial class LiveData : Java.Lang.Object
	{
		sealed class Observation
		{
			internal IObserver Observer;
			internal ILifecycleOwner Owner;
			internal int Version = -1;
			internal LifecycleWatcher Watcher;
		}

		sealed class LifecycleWatcher : Java.Lang.Object, ILifecycleEventObserver
		{
			readonly LiveData data;
			readonly Observation observation;

			internal LifecycleWatcher (LiveData data, Observation observation)
			{
				this.data = data;
				this.observation = observation;
			}

			public void OnStateChanged (ILifecycleOwner source, Lifecycle.Event e)
			{
				if (source.Lifecycle.CurrentState == Lifecycle.State.Destroyed) {
					data.RemoveObserver (observation.Observer);
					return;
				}
				data.Consider (observation);
			}
		}

		readonly List<Observation> observations = new List<Observation> ();
		Java.Lang.Object value;
		int version = -1;
		bool dispatching;

		protected LiveData ()
		{
		}

		protected LiveData (Java.Lang.Object value)
		{
			this.value = value;
			version = 0;
		}

		protected LiveData (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public virtual Java.Lang.Object Value => value;

		public bool IsInitialized => version >= 0;

		public virtual bool HasObservers => observations.Count > 0;

		public virtual bool HasActiveObservers => observations.Any (IsActive);

		static bool IsActive (Observation o) => o.Owner == null || o.Owner.Lifecycle.CurrentState.IsAtLeast (Lifecycle.State.Started);

		public virtual void Observe (ILifecycleOwner owner, IObserver observer)
		{
			if (owner.Lifecycle.CurrentState == Lifecycle.State.Destroyed)
				return;
			var existing = observations.FirstOrDefault (o => o.Observer == observer);
			if (existing != null) {
				if (existing.Owner != owner)
					throw new Java.Lang.IllegalArgumentException ("Cannot add the same observer with different lifecycles");
				return;
			}
			var observation = new Observation { Observer = observer, Owner = owner };
			observation.Watcher = new LifecycleWatcher (this, observation);
			observations.Add (observation);
			owner.Lifecycle.AddObserver (observation.Watcher);
		}

		public virtual void ObserveForever (IObserver observer)
		{
			// An observer already bound to an owner is quietly ignored here, unlike AndroidX,
			// which throws IllegalArgumentException.
			if (observations.Any (o => o.Observer == observer))
				return;
			var observation = new Observation { Observer = observer };
			observations.Add (observation);
			Consider (observation);
		}

		public virtual void RemoveObserver (IObserver observer)
		{
			var observation = observations.FirstOrDefault (o => o.Observer == observer);
			if (observation == null)
				return;
			observations.Remove (observation);
			if (observation.Watcher != null)
				observation.Owner.Lifecycle.RemoveObserver (observation.Watcher);
		}

		public virtual void RemoveObservers (ILifecycleOwner owner)
		{
			foreach (var observation in observations.Where (o => o.Owner == owner).ToList ())
				RemoveObserver (observation.Observer);
		}

		/// <summary>Sets the value on the main thread and tells the active observers at once.</summary>
		protected virtual void SetValue (Java.Lang.Object value)
		{
			// There is no main-thread check here, unlike AndroidX, which throws
			// IllegalStateException when this is called from a background thread.
			this.value = value;
			version++;
			if (dispatching)
				return;
			dispatching = true;
			try {
				int dispatched;
				do {
					dispatched = version;
					foreach (var observation in observations.ToList ())
						Consider (observation);
				} while (dispatched != version);
			} finally {
				dispatching = false;
			}
		}

		/// <summary>Sets the value from any thread: the UI loop sets it when it next runs.</summary>
		protected virtual void PostValue (Java.Lang.Object value) => UiLoop.Post (() => SetValue (value));

		void Consider (Observation observation)
		{
			if (!observations.Contains (observation) || !IsActive (observation) || observation.Version >= version || version < 0)
				return;
			observation.Version = version;
			observation.Observer.OnChanged (value);
		}

		/// <summary>
		/// Never called in this stub, unlike AndroidX, which calls it when the number of active
		/// observers goes from zero to one; OnInactive is likewise never called here, where
		/// AndroidX calls it when that number falls to zero.
		/// </summary>
		protected virtual void OnActive ()
		{
		}

		protected virtual void OnInactive ()
		{
		}
	}

	[Register ("androidx/lifecycle/MutableLiveData", DoNotGenerateAcw = true)]
	public partial class MutableLiveData : LiveData
	{
		public MutableLiveData ()
		{
		}

		public MutableLiveData (Java.Lang.Object value)
			: base (value)
		{
		}

		public new void SetValue (Java.Lang.Object value) => base.SetValue (value);

		public new void PostValue (Java.Lang.Object value) => base.PostValue (value);
	}

	[Register ("androidx/lifecycle/ViewModel", DoNotGenerateAcw = true)]
	public abstract partial class ViewModel : Java.Lang.Object
	{
		protected ViewModel ()
		{
		}

		protected ViewModel (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		protected virtual void OnCleared ()
		{
		}

		internal void Clear () => OnCleared ();
	}

	[Register ("androidx/lifecycle/AndroidViewModel", DoNotGenerateAcw = true)]
	public partial class AndroidViewModel : ViewModel
	{
		readonly Application application;

		public AndroidViewModel (Application application) => this.application = application;

		public Java.Lang.Object GetApplication () => application;
	}

	[Register ("androidx/lifecycle/ViewModelStore", DoNotGenerateAcw = true)]
	public partial class ViewModelStore : Java.Lang.Object
	{
		readonly Dictionary<string, ViewModel> models = new Dictionary<string, ViewModel> (StringComparer.Ordinal);

		public ViewModelStore ()
		{
		}

		internal ViewModel Get (string key) => models.TryGetValue (key, out var model) ? model : null;

		internal void Put (string key, ViewModel model)
		{
			if (models.TryGetValue (key, out var old) && old != model)
				old.Clear ();
			models [key] = model;
		}

		public void Clear ()
		{
			foreach (var model in models.Values)
				model.Clear ();
			models.Clear ();
		}
	}

	[Register ("androidx/lifecycle/ViewModelStoreOwner", DoNotGenerateAcw = true)]
	public partial interface IViewModelStoreOwner : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		ViewModelStore ViewModelStore { get; }
	}

	/// <summary>Gives the owner's view model of a class, making it on first use (with the application when its constructor takes one).</summary>
	[Register ("androidx/lifecycle/ViewModelProvider", DoNotGenerateAcw = true)]
	public partial class ViewModelProvider : Java.Lang.Object
	{
		readonly ViewModelStore store;
		readonly IFactory factory;

		public ViewModelProvider (IViewModelStoreOwner owner)
			: this (owner.ViewModelStore, null)
		{
		}

		public ViewModelProvider (IViewModelStoreOwner owner, IFactory factory)
			: this (owner.ViewModelStore, factory)
		{
		}

		public ViewModelProvider (ViewModelStore store, IFactory factory)
		{
			this.store = store;
			this.factory = factory;
		}

		public virtual ViewModel Get (Java.Lang.Class modelClass) => Get ("androidx.lifecycle.ViewModelProvider.DefaultKey:" + modelClass.Name, modelClass);

		public virtual ViewModel Get (string key, Java.Lang.Class modelClass)
		{
			var model = store.Get (key);
			if (model != null && modelClass.Type.IsInstanceOfType (model))
				return model;
			model = factory != null ? (ViewModel) factory.Create (modelClass) : Create (modelClass.Type);
			store.Put (key, model);
			return model;
		}

		static ViewModel Create (Type type)
		{
			var withApplication = type.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new [] { typeof (Application) }, null);
			if (withApplication != null)
				return (ViewModel) withApplication.Invoke (new object [] { Application.Context as Application });
			try {
				return (ViewModel) Activator.CreateInstance (type, true);
			} catch (MissingMethodException e) {
				throw new Java.Lang.RuntimeException ("Cannot create an instance of " + type.FullName + ": " + e.Message);
			}
		}

		[Register ("androidx/lifecycle/ViewModelProvider$Factory", DoNotGenerateAcw = true)]
		public partial interface IFactory : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			Java.Lang.Object Create (Java.Lang.Class modelClass);
		}
	}
}
