using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Events {

	[global::Android.Runtime.Register ("com/torvarel/core/events/EventTrigger", DoNotGenerateAcw=true)]
	internal partial class IEventTriggerInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Events.IEventTrigger {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/events/EventTrigger", typeof (IEventTriggerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the object's own runtime class rather than the interface class, so calls go
			// to the concrete implementation.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this invoker. It is set in the constructor and released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Torvarel.Core.Events.IEventTrigger? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Events.IEventTrigger> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor takes the handle, so an object that is not an
			// EventTrigger throws before being wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.torvarel.core.events.EventTrigger'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference only if one is held. Zeroing it afterwards keeps a
			// second Dispose from deleting it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IEventTriggerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// The global copy survives across calls and backs ThresholdClass.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed at once so it does not fill the local reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
