// Stand-in for the Android platform (Play Core binding): Xamarin.Google.Android.Play.Core.Tasks, the results Play
// services give later. A task's listeners are called on the UI loop, as Play Core calls them on the main thread.

using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	/// <summary>Hears the result of a task that succeeded.</summary>
	[Register ("com/google/android/play/core/tasks/OnSuccessListener", DoNotGenerateAcw = true)]
	public partial interface IOnSuccessListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		void OnSuccess (Java.Lang.Object p0);
	}

	/// <summary>Work whose result comes later.</summary>
	[Register ("com/google/android/play/core/tasks/Task", DoNotGenerateAcw = true)]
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

		public abstract Java.Lang.Object Result { get; }

		public abstract Task AddOnSuccessListener (IOnSuccessListener listener);
	}

	/// <summary>A task that is already done, successfully, with its result.</summary>
	sealed class CompletedTask : Task
	{
		readonly Java.Lang.Object result;

		public CompletedTask (Java.Lang.Object result) => this.result = result;

		public override bool IsComplete => true;

		public override bool IsSuccessful => true;

		public override Java.Lang.Object Result => result;

		/// <summary>The listener hears the result on the UI loop; a null listener is not kept.</summary>
		public override Task AddOnSuccessListener (IOnSuccessListener listener)
		{
			if (listener != null)
				UiLoop.Post (() => listener.OnSuccess (result));
			return this;
		}
	}
}
