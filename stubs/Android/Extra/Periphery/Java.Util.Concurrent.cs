// Stand-in for the Android platform (Mono.Android): Java.Util.Concurrent, executors and futures.

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Java.Util.Functions;

namespace Java.Util.Concurrent
{
	/// <summary>Runs submitted work.</summary>
	[Register ("java/util/concurrent/Executor", DoNotGenerateAcw = true)]
	public partial interface IExecutor : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void Execute (IRunnable command);
	}

	/// <summary>A value that may arrive later; actions added with ThenAccept run once it has.</summary>
	[Register ("java/util/concurrent/CompletableFuture", DoNotGenerateAcw = true)]
	public partial class CompletableFuture : Java.Lang.Object
	{
		readonly object gate = new object ();
		readonly List<IConsumer> consumers = new List<IConsumer> ();
		Java.Lang.Object result;

		public CompletableFuture ()
		{
		}

		public bool IsDone { get; private set; }

		/// <summary>The value if it has arrived, else the one given.</summary>
		public Java.Lang.Object GetNow (Java.Lang.Object valueIfAbsent)
		{
			lock (gate)
				return IsDone ? result : valueIfAbsent;
		}

		/// <summary>Sets the value if none has arrived yet and runs the waiting actions; false if it was already done.</summary>
		public bool Complete (Java.Lang.Object value)
		{
			List<IConsumer> waiting;
			lock (gate) {
				if (IsDone)
					return false;
				result = value;
				IsDone = true;
				waiting = new List<IConsumer> (consumers);
				consumers.Clear ();
			}
			foreach (var consumer in waiting)
				consumer.Accept (value);
			return true;
		}

		/// <summary>Runs the action with the value, at once if it has arrived.</summary>
		public CompletableFuture ThenAccept (IConsumer action)
		{
			if (action == null)
				throw new ArgumentNullException (nameof (action));
			bool done;
			Java.Lang.Object value;
			lock (gate) {
				done = IsDone;
				value = result;
				if (!done)
					consumers.Add (action);
			}
			if (done)
				action.Accept (value);
			return this;
		}
	}
}
