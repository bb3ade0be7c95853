// Stand-in for the Android platform (Google Play services binding): Android.Gms.Tasks, the results Play services give
// later.

using System;
using Android.Runtime;

namespace Android.Gms.Tasks
{
	/// <summary>Work whose result comes later; it succeeded, or failed with an exception.</summary>
	[Register ("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
	public abstract partial class Task : Java.Lang.Object
	{
		protected Task ()
		{
		}

		protected Task (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		public abstract bool IsComplete { get; }

		public abstract bool IsSuccessful { get; }

		public abstract Java.Lang.Exception Exception { get; }
	}

	/// <summary>Hears that a task ended, whether it succeeded or not.</summary>
	[Register ("com/google/android/gms/tasks/OnCompleteListener", DoNotGenerateAcw = true)]
	public partial interface IOnCompleteListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnComplete (Task task);
	}
}
