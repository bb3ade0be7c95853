/*
 * Wraps a Java object implementing com/torvarel/visitorservice/VisitorUpdatedListener so managed
 * code can invoke its onVisitorUpdated callback. It also provides the native entry point that
 * routes the same callback from Java into a managed listener. Construction validates the handle
 * and keeps a global reference to the object's runtime class. OnVisitorUpdated resolves its method
 * ID against that class once, then passes the profile as a single JNI argument. Dispose releases
 * the class reference.
 */
using Com.Torvarel.Visitorservice;
using Com.Torvarel.Core.Messaging;
using Java.Util;
using Android.Runtime;
using System;

namespace Com.Torvarel.Visitorservice
{
	[global::Android.Runtime.Register ("com/torvarel/visitorservice/VisitorUpdatedListener", DoNotGenerateAcw=true)]
	internal class IVisitorUpdatedListenerInvoker : global::Java.Lang.Object, global::Com.Torvarel.Visitorservice.IVisitorUpdatedListener {
		/// <summary>
		/// Shared peer data for the listener type; the static class handle used by Validate comes
		/// from here.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/visitorservice/VisitorUpdatedListener", typeof (IVisitorUpdatedListenerInvoker));

		/// <summary>
		/// Per-instance global reference to the wrapped object's runtime class; it must be set
		/// before OnVisitorUpdated can resolve its method ID, and Dispose clears it.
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
			// Returns the object's own class rather than the interface class held by _members.
			get { return class_ref; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IVisitorUpdatedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IVisitorUpdatedListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor runs, so a mismatched handle raises
			// InvalidCastException naming both the actual and the expected Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.torvarel.visitorservice.VisitorUpdatedListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference only once; the field is zeroed so a later Dispose
			// skips the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The native registration handsures the correct managed type is used.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "The native registration handsures the correct managed type is used.")]
		public IVisitorUpdatedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The runtime class comes back as a local reference; it is made global so it stays
			// valid after this constructor, and the local copy is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_;
#pragma warning disable 0169
		static Delegate GetOnVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_Handler ()
		{
			// The delegate is created on the first request and reused afterwards, keeping a single
			// instance alive for the native binding.
			if (cb_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_ == null)
				cb_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_);
			return cb_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The native registration handsures the correct managed type is used.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "The native registration handsures the correct managed type is used.")]
		static void n_OnVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_ (IntPtr jnienv, IntPtr native__this, IntPtr native_visitorProfile)
		{
			// The Java this reference stays owned by the caller, so it is looked up with
			// DoNotTransfer.
			global::Com.Torvarel.Visitorservice.IVisitorUpdatedListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Visitorservice.IVisitorUpdatedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The profile argument is also a borrowed reference and is wrapped without taking
			// ownership.
			global::Com.Torvarel.Visitorservice.VisitorProfile? visitorProfile = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Visitorservice.VisitorProfile> (native_visitorProfile, JniHandleOwnership.DoNotTransfer);
			__this.OnVisitorUpdated (visitorProfile!);
		}
#pragma warning restore 0169

		IntPtr id_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_;
		public unsafe void OnVisitorUpdated (global::Com.Torvarel.Visitorservice.VisitorProfile visitorProfile)
		{
			// Resolved once per instance; the signature names one VisitorProfile parameter and a
			// void return.
			if (id_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_ == IntPtr.Zero)
				id_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_ = JNIEnv.GetMethodID (class_ref, "onVisitorUpdated", "(Lcom/torvarel/visitorservice/VisitorProfile;)V");
			// A one-slot stack array holds the single argument; it lives only for this call, which
			// is all that CallVoidMethod needs.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (visitorProfile);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_, __args);
		}

	}
}
