// Stand-in for the Android platform (Mono.Android): the device's activity manager and window list. It starts the
// application, runs the lifecycle of the activities it starts (one task, a stack), keeps the dialogs that are showing
// and the toasts shown, records intents meant for other apps (but for the camera app's picture, which it takes), and
// lets the program playing the device find the visible views, tap them and press Back.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	/// <summary>The device side of the activity stack: what is running and showing, and the user's hand on it.</summary>
	public static class ActivityStack
	{
		static readonly List<Activity> activities = new List<Activity> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<Toast> toasts = new List<Toast> ();
		static readonly List<Intent> externalIntents = new List<Intent> ();
		static int startedCount;
		// A finger taps the view it tapped last only after reading the screen: the app's single-click views ignore a
		// second tap within a second, measured by a timer that a busy phone fires late.
		static readonly TimeSpan sameViewTapPause = TimeSpan.FromSeconds (2);
		static View lastTapped;
		static DateTime lastTapTime;

		/// <summary>Raised after the stack, the showing dialogs or the toasts changed.</summary>
		public static event EventHandler Changed;

		/// <summary>The running application, once StartApplication was called.</summary>
		public static Application Application => Application.Current;

		/// <summary>The activities of the task, bottom first; finished ones have left it.</summary>
		public static IReadOnlyList<Activity> Activities => activities.ToList ();

		/// <summary>The activity on top, which the user sees (under any dialogs).</summary>
		public static Activity Current => activities.LastOrDefault ();

		/// <summary>The dialogs showing, bottom first: those of the current activity (a covered activity's stay hidden).</summary>
		public static IReadOnlyList<Dialog> Dialogs => dialogs.Where (d => d.OwnerActivity == null || d.OwnerActivity == Current).ToList ();

		/// <summary>The dialog on top, or null.</summary>
		public static Dialog TopDialog => Dialogs.LastOrDefault ();

		/// <summary>Every toast shown, oldest first.</summary>
		public static IReadOnlyList<Toast> Toasts => toasts.ToList ();

		public static Toast LastToast => toasts.LastOrDefault ();

		/// <summary>Intents meant for other apps (browser, mail, dialer, share sheet, services): nothing on this device handles them.</summary>
		public static IReadOnlyList<Intent> ExternalIntents => externalIntents.ToList ();

		/// <summary>The app's Resources folder (layouts and values): AppContext.BaseDirectory/Resources unless set.</summary>
		public static string ResourcesDirectory {
			get => Content.Res.AppResources.Directory;
			set => Content.Res.AppResources.Directory = value;
		}

		/// <summary>The device's data folder: SELVETOR_DEVICE_DIR, else selvetor-device in the temp folder.</summary>
		public static string DataDirectory => Content.Res.DeviceFolders.DataDirectory;

		/// <summary>How the device's user answers a permission request; by default every permission is granted.</summary>
		public static Func<string, bool> PermissionAnswer { get; set; } = permission => true;

		/// <summary>The root views the user sees, bottom first: the current activity's window, then each dialog's.</summary>
		public static IReadOnlyList<View> VisibleRoots {
			get {
				var roots = new List<View> ();
				var current = Current;
				if (current != null && current.HasWindow)
					roots.Add (current.Window.DecorView);
				foreach (var dialog in Dialogs)
					roots.Add (dialog.Window.DecorView);
				return roots;
			}
		}

		/// <summary>The root view on top: the top dialog's window, else the current activity's.</summary>
		public static View VisibleRoot => VisibleRoots.LastOrDefault ();

		/// <summary>A view with that id in the top-most window that has one.</summary>
		public static View FindVisibleView (int id)
		{
			foreach (var root in VisibleRoots.Reverse ()) {
				var view = root.FindViewById (id);
				if (view != null)
					return view;
			}
			return null;
		}

		/// <summary>Makes the application (through its (IntPtr, JniHandleOwnership) or parameterless constructor) and runs OnCreate.</summary>
		public static Application StartApplication (Type applicationType)
		{
			Application app;
			var handleConstructor = applicationType.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new [] { typeof (IntPtr), typeof (Runtime.JniHandleOwnership) }, null);
			if (handleConstructor != null)
				app = (Application) handleConstructor.Invoke (new object [] { IntPtr.Zero, Runtime.JniHandleOwnership.DoNotTransfer });
			else
				app = (Application) Activator.CreateInstance (applicationType, true);
			StartApplication (app);
			return app;
		}

		public static void StartApplication (Application app)
		{
			Application.Current = app;
			app.OnCreate ();
		}

		/// <summary>Starts an activity as the launcher does (a new task), now, and answers it.</summary>
		public static Activity Launch (Type activityType, Intent intent = null)
		{
			intent = intent ?? new Intent (Application.Context, activityType);
			if (intent.Action == null)
				intent.SetAction (Intent.ActionMain).AddCategory (Intent.CategoryLauncher);
			if (intent.Component == null)
				intent.SetComponent (new ComponentName (Application.Context, activityType));
			return PerformStart (null, intent, -1, null);
		}

		/// <summary>What the Back key does: the top dialog is cancelled if it can be, else the current activity handles Back.</summary>
		public static bool Back ()
		{
			var dialog = TopDialog;
			if (dialog != null) {
				dialog.PerformBack ();
				return true;
			}
			var current = Current;
			if (current == null)
				return false;
			current.PerformBack ();
			return true;
		}

		/// <summary>
		/// What a tap on the view does: touch down and up through the activity's DispatchTouchEvent (touch listeners
		/// first, then the view's OnTouchEvent, which clicks a clickable view). A view that is not shown or not enabled
		/// takes no tap; answers whether the view was tapped. The view tapped last is tapped again after a pause.
		/// </summary>
		public static bool Tap (View view)
		{
			if (view == null || !view.IsShown)
				return false;
			while (view == lastTapped && DateTime.UtcNow < lastTapTime + sameViewTapPause) {
				UiLoop.RunPending ();
				System.Threading.Thread.Sleep (20);
			}
			lastTapped = view;
			lastTapTime = DateTime.UtcNow;
			var time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
			var down = MotionEvent.Obtain (time, time, MotionEventActions.Down, view.Width / 2f, view.Height / 2f, MetaKeyStates.None);
			var up = MotionEvent.Obtain (time, time + 50, MotionEventActions.Up, view.Width / 2f, view.Height / 2f, MetaKeyStates.None);
			down.Target = view;
			up.Target = view;
			var activity = ActivityOf (view);
			var dialog = dialogs.LastOrDefault (d => d.Window.HasDecor && view.RootView == d.Window.DecorView);
			if (dialog != null) {
				dialog.DispatchTouchEvent (down);
				dialog.DispatchTouchEvent (up);
			} else if (activity != null && activity.HasWindow && view.RootView == activity.Window.DecorView) {
				activity.DispatchTouchEvent (down);
				activity.DispatchTouchEvent (up);
			} else {
				view.DispatchTouchEvent (down);
				view.DispatchTouchEvent (up);
			}
			return true;
		}

		/// <summary>The activity whose window or dialog holds the view, or whose context made it.</summary>
		public static Activity ActivityOf (View view)
		{
			var root = view?.RootView;
			foreach (var activity in activities)
				if (activity.HasWindow && activity.Window.HasDecor && activity.Window.DecorView == root)
					return activity;
			foreach (var dialog in dialogs)
				if (dialog.Window.HasDecor && dialog.Window.DecorView == root)
					return dialog.OwnerActivity;
			var context = view?.Context;
			while (context is ContextWrapper wrapper && !(context is Activity))
				context = wrapper.BaseContext;
			return context as Activity;
		}

		// What the platform asks of the device.

		internal static void Start (Context source, Intent intent, int requestCode, object resultTarget)
		{
			if (intent == null)
				throw new ArgumentNullException (nameof (intent));
			var type = intent.ComponentType;
			if (type == null || !typeof (Activity).IsAssignableFrom (type)) {
				if (intent.Component != null && type == null)
					throw new ActivityNotFoundException ("Unable to find explicit activity class " + intent.Component.FlattenToString ());
				var photo = intent.Action == Provider.MediaStore.ActionImageCapture ? intent.GetParcelableExtra (Provider.MediaStore.ExtraOutput) as Net.Uri : null;
				if (photo == null)
					RecordExternal (intent);
				if (requestCode >= 0 && source is Activity caller)
					UiLoop.Post (() => {
						var result = photo != null && TakePicture (caller, photo) ? Result.Ok : Result.Canceled;
						if (!caller.IsDestroyed)
							caller.PendingResults.Add ((requestCode, result, null, resultTarget));
						if (caller == Current)
							DeliverResults (caller);
					});
				return;
			}
			var from = source as Activity;
			UiLoop.Post (() => PerformStart (from, intent, requestCode, resultTarget));
		}

		internal static void Start (Context source, Intent intent, int requestCode, Bundle options) => Start (source, intent, requestCode, (object) null);

		static void RecordExternal (Intent intent)
		{
			externalIntents.Add (intent);
			var target = intent.ChooserTarget ?? intent;
			Console.WriteLine ("[device] no app here handles " + target);
			RaiseChanged ();
		}

		/// <summary>
		/// The phone's camera app, asked for a picture with an output address: what it sees is a small plain image, which
		/// it writes there as a PNG; answers whether it could.
		/// </summary>
		static bool TakePicture (Context context, Net.Uri output)
		{
			try {
				using (var stream = context.ContentResolver.OpenOutputStream (output))
					return Graphics.Bitmap.CreateBitmap (640, 480, Graphics.Bitmap.Config.Argb8888).Compress (Graphics.Bitmap.CompressFormat.Png, 100, stream);
			} catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is Java.IO.IOException) {
				return false;
			}
		}

		internal static void RecordService (Intent service)
		{
			externalIntents.Add (service);
			RaiseChanged ();
		}

		static Activity PerformStart (Activity caller, Intent intent, int requestCode, object resultTarget)
		{
			var type = intent.ComponentType;
			var flags = intent.Flags;
			var attribute = (ActivityAttribute) Attribute.GetCustomAttribute (type, typeof (ActivityAttribute), false);
			bool singleTop = (flags & ActivityFlags.SingleTop) != 0 || attribute?.LaunchMode == LaunchMode.SingleTop;
			bool singleTask = attribute?.LaunchMode == LaunchMode.SingleTask || attribute?.LaunchMode == LaunchMode.SingleInstance;

			if ((flags & ActivityFlags.NewTask) != 0 && (flags & ActivityFlags.ClearTask) != 0) {
				foreach (var old in activities.ToList ())
					old.MarkFinishing ();
				RemoveAll (activities.ToList ());
			} else if ((flags & ActivityFlags.ClearTop) != 0 || singleTask) {
				var existing = activities.LastOrDefault (a => a.GetType () == type && !a.IsFinishing);
				if (existing != null) {
					int index = activities.IndexOf (existing);
					var above = activities.Skip (index + 1).ToList ();
					foreach (var old in above)
						old.MarkFinishing ();
					RemoveAll (above);
					if (singleTop || singleTask) {
						existing.PerformNewIntent (intent);
						if (existing.State != ActivityState.Resumed)
							Resume (existing);
						RaiseChanged ();
						return existing;
					}
					existing.MarkFinishing ();
					RemoveAll (new List<Activity> { existing });
				}
			} else if (singleTop) {
				var top = Current;
				if (top != null && top.GetType () == type && !top.IsFinishing) {
					top.PerformNewIntent (intent);
					return top;
				}
			}

			var activity = (Activity) Activator.CreateInstance (type, true);
			activity.Intent = intent;
			if (requestCode >= 0) {
				activity.Caller = caller;
				activity.RequestCode = requestCode;
				activity.ResultTarget = resultTarget;
			}
			var previous = Current;
			if (previous != null && previous.State == ActivityState.Resumed)
				previous.PerformPause ();
			activities.Add (activity);
			RaiseChanged ();
			activity.PerformCreate (null);
			if (!activity.IsFinishing && activities.Contains (activity)) {
				StartCounted (activity);
				if (!activity.IsFinishing && activity == Current)
					activity.PerformResume ();
			}
			if (previous != null && previous != Current && (previous.State == ActivityState.Paused || previous.State == ActivityState.Started))
				StopCounted (previous);
			if ((flags & ActivityFlags.NoHistory) != 0 || attribute?.NoHistory == true)
				activity.NoHistory = true;
			if (previous != null && previous.NoHistory && previous != Current)
				previous.Finish ();
			RaiseChanged ();
			return activity;
		}

		static void StartCounted (Activity activity)
		{
			activity.PerformStart ();
			if (startedCount++ == 0)
				AndroidX.Lifecycle.ProcessLifecycleOwner.Instance.ApplicationStarted ();
		}

		static void StopCounted (Activity activity)
		{
			activity.PerformStop ();
			if (--startedCount == 0)
				AndroidX.Lifecycle.ProcessLifecycleOwner.Instance.ApplicationStopped ();
		}

		/// <summary>Brings an activity back to the top state: start again when stopped, deliver results, resume.</summary>
		static void Resume (Activity activity)
		{
			if (activity.State == ActivityState.Stopped || activity.State == ActivityState.Created)
				StartCounted (activity);
			DeliverResults (activity);
			if (activity == Current && !activity.IsFinishing && activity.State != ActivityState.Resumed)
				activity.PerformResume ();
		}

		static void DeliverResults (Activity activity)
		{
			while (activity.PendingResults.Count > 0 && !activity.IsDestroyed) {
				var result = activity.PendingResults [0];
				activity.PendingResults.RemoveAt (0);
				activity.PerformActivityResult (result.RequestCode, result.ResultCode, result.Data, result.Target);
			}
		}

		internal static void Finish (Activity activity) => UiLoop.Post (() => RemoveAll (new List<Activity> { activity }));

		internal static void FinishAffinity (Activity activity)
		{
			int index = activities.IndexOf (activity);
			var toFinish = index < 0 ? new List<Activity> { activity } : activities.Take (index + 1).ToList ();
			foreach (var old in toFinish)
				old.MarkFinishing ();
			UiLoop.Post (() => RemoveAll (toFinish));
		}

		internal static void FinishActivity (Activity caller, int requestCode)
		{
			foreach (var child in activities.Where (a => a.Caller == caller && a.RequestCode == requestCode).ToList ())
				child.Finish ();
		}

		internal static void MoveTaskToBack (Activity activity)
		{
			var current = Current;
			if (current != null && current.State == ActivityState.Resumed)
				current.PerformPause ();
			if (current != null && current.State == ActivityState.Paused)
				StopCounted (current);
			RaiseChanged ();
		}

		internal static void Recreate (Activity activity)
		{
			UiLoop.Post (() => {
				int index = activities.IndexOf (activity);
				if (index < 0)
					return;
				var intent = activity.Intent;
				activity.MarkFinishing ();
				RemoveAll (new List<Activity> { activity }, deliverResults: false);
				var copy = (Activity) Activator.CreateInstance (activity.GetType (), true);
				copy.Intent = intent;
				copy.Caller = activity.Caller;
				copy.RequestCode = activity.RequestCode;
				var previous = Current;
				if (previous != null && previous.State == ActivityState.Resumed)
					previous.PerformPause ();
				activities.Insert (Math.Min (index, activities.Count), copy);
				copy.PerformCreate (new Bundle ());
				if (copy == Current) {
					StartCounted (copy);
					copy.PerformResume ();
					if (previous != null && previous != copy)
						StopCounted (previous);
				}
				RaiseChanged ();
			});
		}

		/// <summary>Takes the activities off the stack, gives results to their callers and resumes the new top.</summary>
		static void RemoveAll (List<Activity> toRemove, bool deliverResults = true)
		{
			var top = Current;
			bool topLeaves = false;
			foreach (var activity in toRemove) {
				if (!activities.Contains (activity))
					continue;
				if (activity == top)
					topLeaves = true;
				if (activity.State == ActivityState.Resumed)
					activity.PerformPause ();
			}
			foreach (var activity in toRemove) {
				if (!activities.Remove (activity))
					continue;
				if (deliverResults && activity.Caller != null && activity.RequestCode >= 0 && !activity.Caller.IsDestroyed)
					activity.Caller.PendingResults.Add ((activity.RequestCode, activity.ResultCode, activity.ResultData, activity.ResultTarget));
			}
			var next = Current;
			if (topLeaves && next != null && !next.IsFinishing)
				Resume (next);
			foreach (var activity in toRemove) {
				if (activity.State == ActivityState.Destroyed)
					continue;
				if (activity.State == ActivityState.Started || activity.State == ActivityState.Paused || activity.State == ActivityState.Resumed)
					StopCounted (activity);
				foreach (var dialog in dialogs.Where (d => d.OwnerActivity == activity).ToList ())
					RemoveDialog (dialog);
				activity.PerformDestroy ();
			}
			RaiseChanged ();
		}

		internal static void RequestPermissions (Activity activity, string [] permissions, int requestCode)
		{
			UiLoop.Post (() => {
				var results = new Permission [permissions.Length];
				for (int i = 0; i < permissions.Length; i++) {
					bool granted = PackageManager.IsGranted (permissions [i]) || (PermissionAnswer?.Invoke (permissions [i]) ?? false);
					PackageManager.SetGranted (permissions [i], granted);
					results [i] = granted ? Permission.Granted : Permission.Denied;
				}
				if (!activity.IsDestroyed)
					activity.PerformRequestPermissionsResult (requestCode, permissions, results);
			});
		}

		/// <summary>A permission request of an activity result launcher: answered to the launcher, on the UI loop.</summary>
		internal static void RequestPermissionsFor (Activity activity, AndroidX.Activity.Result.ActivityResultRegistry.Registration registration, string [] permissions)
		{
			UiLoop.Post (() => {
				var results = new Permission [permissions.Length];
				for (int i = 0; i < permissions.Length; i++) {
					bool granted = PackageManager.IsGranted (permissions [i]) || (PermissionAnswer?.Invoke (permissions [i]) ?? false);
					PackageManager.SetGranted (permissions [i], granted);
					results [i] = granted ? Permission.Granted : Permission.Denied;
				}
				if (!activity.IsDestroyed)
					registration.DeliverPermissions (permissions, results);
			});
		}

		internal static void AddDialog (Dialog dialog)
		{
			if (!dialogs.Contains (dialog))
				dialogs.Add (dialog);
			RaiseChanged ();
		}

		internal static void RemoveDialog (Dialog dialog)
		{
			if (dialogs.Remove (dialog))
				dialog.OnRemovedFromScreen ();
			RaiseChanged ();
		}

		internal static void ShowToast (Toast toast)
		{
			toasts.Add (toast);
			RaiseChanged ();
		}

		internal static void CancelToast (Toast toast) => RaiseChanged ();

		static void RaiseChanged () => Changed?.Invoke (null, EventArgs.Empty);
	}

	public partial class Activity
	{
		/// <summary>Started with NoHistory: it leaves the stack once another activity covers it.</summary>
		internal bool NoHistory { get; set; }

		internal void MarkFinishing ()
		{
			if (!finishing) {
				finishing = true;
			}
		}
	}
}
