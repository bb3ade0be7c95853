/*
 * Wraps a Java object that implements com/torvarel/visitorservice/VisitorProfileManager so managed
 * code can use it through IVisitorProfileManager. It also supplies the native callbacks that let
 * Java reach a managed implementation. The constructor checks the handle's type, then keeps the
 * object's runtime class as a global reference. VisitorProfile and RequestVisitorProfile look up
 * their method IDs against that class on first use and cache them per instance. In the other
 * direction, each Get...Handler builds its delegate once and stores it in a static field, and the
 * n_ method it wraps finds the managed object behind a Java reference and forwards the call.
 */
using Com.Torvarel.Core.Messaging;
using Java.Util;
using Android.Runtime;
using System;
using Com.Torvarel.Core;

namespace Com.Torvarel.Visitorservice
{
	[global::Android.Runtime.Register ("com/torvarel/visitorservice/VisitorProfileManager", DoNotGenerateAcw=true)]
	internal class IVisitorProfileManagerInvoker : global::Java.Lang.Object, global::Com.Torvarel.Visitorservice.IVisitorProfileManager {
		/// <summary>
		/// Binds the Java type name to this invoker; java_class_ref, JniPeerMembers and
		/// ThresholdType all read from this one shared instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/visitorservice/VisitorProfileManager", typeof (IVisitorProfileManagerInvoker));

		/// <summary>
		/// Global reference to the wrapped object's own runtime class, which can be a concrete
		/// class rather than the interface. It is set in the constructor, used for every method-ID
		/// lookup, and released and zeroed in Dispose.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2075:Target method return value does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' requirements.", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the per-instance runtime class held in class_ref, not the interface class
			// known to _members.
			get { return class_ref; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IVisitorProfileManager? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the managed object for the handle; transfer states whether this call takes
			// over the JNI reference it is given.
			return global::Java.Lang.Object.GetObject<IVisitorProfileManager> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the argument to the base constructor, so a handle of the wrong Java type
			// throws InvalidCastException before the base object takes ownership of it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.visitorservice.VisitorProfileManager"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check keeps a repeated Dispose from deleting the same global reference
			// twice, and zeroing the field afterwards is what makes that check hold.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The native registration handsures the correct managed type is used.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "The native registration handsures the correct managed type is used.")]
		public IVisitorProfileManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is freed when the current JNI frame
			// ends. Promoting it to a global reference lets class_ref outlive the constructor, and
			// the local copy is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getVisitorProfile;
#pragma warning disable 0169
		static Delegate GetGetVisitorProfileHandler ()
		{
			// The delegate is built on the first request and kept in a static field, so it stays
			// reachable while Java holds the native binding; later requests return the same
			// instance.
			if (cb_getVisitorProfile == null)
				cb_getVisitorProfile = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVisitorProfile);
			return cb_getVisitorProfile;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The native registration handsures the correct managed type is used.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "The native registration handsures the correct managed type is used.")]
		static IntPtr n_GetVisitorProfile (IntPtr jnienv, IntPtr native__this)
		{
			// Java passes its this reference without giving up ownership, hence DoNotTransfer; the
			// lookup yields the managed implementation whose VisitorProfile is read.
			global::Com.Torvarel.Visitorservice.IVisitorProfileManager __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Visitorservice.IVisitorProfileManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands back a fresh local reference that the Java caller then owns.
			return JNIEnv.ToLocalJniHandle (__this.VisitorProfile);
		}
#pragma warning restore 0169

		IntPtr id_getVisitorProfile;
		public unsafe global::Com.Torvarel.Visitorservice.VisitorProfile VisitorProfile {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The native registration handsures the correct managed type is used.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "The native registration handsures the correct managed type is used.")]
			get {
				// The method ID is resolved on first access and kept for this instance; zero means
				// it has not been looked up yet.
				if (id_getVisitorProfile == IntPtr.Zero)
					id_getVisitorProfile = JNIEnv.GetMethodID (class_ref, "getVisitorProfile", "()Lcom/torvarel/visitorservice/VisitorProfile;");
				// CallObjectMethod returns a local reference; TransferLocalRef lets the wrapper
				// take it over, so the reference is released rather than leaked.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Visitorservice.VisitorProfile> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getVisitorProfile), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_requestVisitorProfile;
#pragma warning disable 0169
		static Delegate GetRequestVisitorProfileHandler ()
		{
			// Uses the same once-only caching as the getter handler, with an Action signature
			// because requestVisitorProfile returns nothing.
			if (cb_requestVisitorProfile == null)
				cb_requestVisitorProfile = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RequestVisitorProfile);
			return cb_requestVisitorProfile;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The native registration handsures the correct managed type is used.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "The native registration handsures the correct managed type is used.")]
		static void n_RequestVisitorProfile (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Visitorservice.IVisitorProfileManager __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Visitorservice.IVisitorProfileManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards a call that arrives from Java to the managed implementation.
			__this.RequestVisitorProfile ();
		}
#pragma warning restore 0169

		IntPtr id_requestVisitorProfile;
		public unsafe void RequestVisitorProfile ()
		{
			// The ()V signature matches a method with no arguments and no return value; the ID is
			// resolved once per instance against class_ref.
			if (id_requestVisitorProfile == IntPtr.Zero)
				id_requestVisitorProfile = JNIEnv.GetMethodID (class_ref, "requestVisitorProfile", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_requestVisitorProfile);
		}

	}
}
