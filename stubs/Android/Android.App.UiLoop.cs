// Stand-in for the Android platform (Mono.Android): the device's main thread. There is one UI loop: a queue of work
// and a SynchronizationContext that posts to it. Whoever starts the device installs it on its thread and pumps it;
// Handler, Looper.MainLooper, Activity.RunOnUiThread and `await` in UI code all run their work there.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Android.App
{
	/// <summary>
	/// The device's single UI loop. Install() makes the calling thread the main thread; RunPending and RunUntilIdle
	/// run the queued work (delayed work once its time has come) on that thread.
	/// </summary>
	public static class UiLoop
	{
		sealed class Item
		{
			public DateTime Due;
			public long Sequence;
			public Action Action;
			public object Owner;
			public object Key;
		}

		sealed class UiSynchronizationContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => UiLoop.Post (() => d (state));

			public override void Send (SendOrPostCallback d, object state)
			{
				if (IsOnLoopThread) {
					d (state);
					return;
				}
				Exception error = null;
				using (var done = new ManualResetEventSlim (false)) {
					UiLoop.Post (() => {
						try {
							d (state);
						} catch (Exception e) {
							error = e;
						} finally {
							done.Set ();
						}
					});
					done.Wait ();
				}
				if (error != null)
					throw error;
			}

			public override SynchronizationContext CreateCopy () => this;

			public override void OperationStarted () => Interlocked.Increment (ref outstandingOperations);

			public override void OperationCompleted ()
			{
				Interlocked.Decrement (ref outstandingOperations);
				signal.Set ();
			}
		}

		static readonly object gate = new object ();
		static readonly List<Item> items = new List<Item> ();
		static readonly AutoResetEvent signal = new AutoResetEvent (false);
		static readonly UiSynchronizationContext context = new UiSynchronizationContext ();
		static long sequence;
		// The handlers' work run during the RunUntilIdle in progress, by owner and key.
		static HashSet<(object, object)> ranWhileWaiting;
		static int outstandingOperations;
		static Thread loopThread;

		/// <summary>How long RunUntilIdle waits for more work after the queue ran dry, unless told otherwise.</summary>
		public static TimeSpan DefaultQuietPeriod { get; set; } = TimeSpan.FromMilliseconds (200);

		/// <summary>The bound RunUntilIdle and Run use when no timeout is given.</summary>
		public static TimeSpan DefaultTimeout { get; set; } = TimeSpan.FromSeconds (10);

		/// <summary>The SynchronizationContext that posts to this loop.</summary>
		public static SynchronizationContext Context => context;

		/// <summary>The main thread, once Install has been called.</summary>
		public static Thread Thread => loopThread;

		public static bool IsInstalled => loopThread != null;

		/// <summary>True on the main thread; before Install every thread counts as the main thread.</summary>
		public static bool IsOnLoopThread => loopThread == null || loopThread == System.Threading.Thread.CurrentThread;

		/// <summary>Work queued and not yet run, delayed work included.</summary>
		public static int PendingCount {
			get {
				lock (gate)
					return items.Count;
			}
		}

		/// <summary>async void methods started on the loop that have not finished yet.</summary>
		public static int OutstandingOperations => Volatile.Read (ref outstandingOperations);

		/// <summary>An exception thrown by work run on the loop. Without a handler it is written to the error output.</summary>
		public static event Action<Exception> UnhandledException;

		/// <summary>Makes the calling thread the main thread and installs the loop's SynchronizationContext on it.</summary>
		public static void Install ()
		{
			loopThread = System.Threading.Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext (context);
		}

		public static void Post (Action action) => Enqueue (action, TimeSpan.Zero, null, null);

		public static void PostDelayed (Action action, TimeSpan delay) => Enqueue (action, delay, null, null);

		internal static void Enqueue (Action action, TimeSpan delay, object owner, object key)
		{
			if (action == null)
				throw new ArgumentNullException (nameof (action));
			if (delay < TimeSpan.Zero)
				delay = TimeSpan.Zero;
			var item = new Item {
				Due = DateTime.UtcNow + delay,
				Action = action,
				Owner = owner,
				Key = key ?? action,
			};
			lock (gate) {
				item.Sequence = ++sequence;
				int index = items.Count;
				while (index > 0 && items [index - 1].Due > item.Due)
					index--;
				items.Insert (index, item);
			}
			signal.Set ();
		}

		/// <summary>Drops queued work of owner; with a key, only the work posted under that key.</summary>
		internal static void Remove (object owner, object key)
		{
			lock (gate)
				items.RemoveAll (i => i.Owner == owner && (key == null || Equals (i.Key, key)));
		}

		internal static bool Has (object owner, object key)
		{
			lock (gate)
				return items.Exists (i => i.Owner == owner && (key == null || Equals (i.Key, key)));
		}

		/// <summary>Runs the work that is due now, and the work that it posts for now; answers how many items ran.</summary>
		public static int RunPending ()
		{
			var previous = SynchronizationContext.Current;
			if (previous != context)
				SynchronizationContext.SetSynchronizationContext (context);
			int count = 0;
			try {
				// A bound, so work that keeps posting itself cannot hold the loop for ever.
				while (count < 100000) {
					Item next = null;
					lock (gate) {
						if (items.Count > 0 && items [0].Due <= DateTime.UtcNow) {
							next = items [0];
							items.RemoveAt (0);
						}
					}
					if (next == null)
						break;
					count++;
					if (next.Owner != null)
						ranWhileWaiting?.Add ((next.Owner, next.Key));
					RunItem (next.Action);
				}
			} finally {
				if (previous != context)
					SynchronizationContext.SetSynchronizationContext (previous);
			}
			return count;
		}

		static void RunItem (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Report (e);
			}
		}

		internal static void Report (Exception e)
		{
			var handler = UnhandledException;
			if (handler != null)
				handler (e);
			else
				Console.Error.WriteLine ("[device] unhandled exception on the main thread: " + e);
		}

		public static bool RunUntilIdle () => RunUntilIdle (DefaultTimeout, null);

		public static bool RunUntilIdle (TimeSpan timeout) => RunUntilIdle (timeout, null);

		/// <summary>
		/// Runs queued work until the loop is idle: nothing due, no delayed work due before the timeout but the next ticks
		/// of timers, no async void method of the loop still running, and nothing posted for a quiet period (the
		/// continuation of an await that is still waiting arrives as a post). Answers false when the timeout came first.
		/// </summary>
		public static bool RunUntilIdle (TimeSpan timeout, TimeSpan? quietPeriod)
		{
			var quiet = quietPeriod ?? DefaultQuietPeriod;
			var deadline = DateTime.UtcNow + timeout;
			ranWhileWaiting = new HashSet<(object, object)> ();
			try {
				return WaitUntilIdle (deadline, quiet);
			} finally {
				ranWhileWaiting = null;
			}
		}

		/// <summary>
		/// A handler's work that already ran in this wait and is posted again: a timer's next tick (a countdown's second),
		/// which runs in a later wait.
		/// </summary>
		static bool IsNextTick (Item item) => item.Owner != null && ranWhileWaiting.Contains ((item.Owner, item.Key));

		static bool WaitUntilIdle (DateTime deadline, TimeSpan quiet)
		{
			while (true) {
				RunPending ();
				var now = DateTime.UtcNow;
				if (now >= deadline)
					return false;
				DateTime nextDue;
				lock (gate)
					nextDue = items.Where (i => !IsNextTick (i)).Select (i => i.Due).DefaultIfEmpty (DateTime.MaxValue).First ();
				bool busy = OutstandingOperations > 0;
				if (nextDue <= deadline || busy) {
					var until = nextDue < deadline ? nextDue : deadline;
					var wait = until - now;
					if (busy && wait > quiet)
						wait = quiet;
					if (wait > TimeSpan.Zero)
						signal.WaitOne (wait);
					continue;
				}
				var quietWait = deadline - now < quiet ? deadline - now : quiet;
				if (!signal.WaitOne (quietWait) && OutstandingOperations == 0) {
					lock (gate) {
						if (!items.Any (i => i.Due <= deadline && !IsNextTick (i)))
							return true;
					}
				}
			}
		}

		/// <summary>Posts the action and runs the loop until idle.</summary>
		public static bool Run (Action action)
		{
			Post (action);
			return RunUntilIdle ();
		}

		/// <summary>Starts the asynchronous work on the loop and runs the loop until it has finished or the timeout came.</summary>
		public static bool Run (Func<Task> work, TimeSpan timeout)
		{
			Task task = null;
			Post (() => task = work ());
			var deadline = DateTime.UtcNow + timeout;
			while (DateTime.UtcNow < deadline) {
				RunPending ();
				if (task != null && task.IsCompleted) {
					RunPending ();
					if (task.IsFaulted)
						Report (task.Exception.GetBaseException ());
					return true;
				}
				signal.WaitOne (TimeSpan.FromMilliseconds (20));
			}
			return false;
		}

		public static bool Run (Func<Task> work) => Run (work, DefaultTimeout);
	}
}
