/*
 * Lets managed code call a Java object's clear, subscribe and unsubscribe methods over JNI, and
 * lets Java call back into a managed IActivityManager. Outgoing calls look up each Java method by
 * a name-plus-signature id in one static members table shared by every instance. Incoming calls
 * use one cached delegate per method, which turns the raw JNI pointers back into managed objects
 * and forwards the call.
 */
using System;
using Android.Runtime;

namespace Com.Torvarel.Core {
	/// <summary>
	/// DoNotGenerateAcw means no Java class is produced for this type, so each instance wraps a
	/// Java object that already exists and is passed to the constructor.
	/// </summary>
	[global::Android.Runtime.Register ("com/torvarel/core/ActivityManager", DoNotGenerateAcw=true)]
	internal class IActivityManagerInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.IActivityManager {

		/// <summary>
		/// Caches the Java class and its method ids, and every call below looks up its target here.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members_com_torvarel_core_ActivityManager = new XAPeerMembers ("com/torvarel/core/ActivityManager", typeof (IActivityManagerInvoker));

		static IntPtr java_class_ref {
			get {
				return _members_com_torvarel_core_ActivityManager.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members_com_torvarel_core_ActivityManager;

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_torvarel_core_ActivityManager.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_torvarel_core_ActivityManager.ManagedPeerType; }
		}

		/// <summary>
		/// transfer states whether this wrapper now owns the given JNI reference or only borrows
		/// it.
		/// </summary>
		public IActivityManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Each delegate stays null until its Get...Handler method first builds it, and from then
		/// on that one delegate is reused.
		/// </summary>
		static Delegate cb_clear_Clear_V;
		static Delegate cb_subscribe_Subscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V;
		static Delegate cb_unsubscribe_Unsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V;
		public unsafe void Clear ()
		{
			const string __id = "clear.()V";

			// A null argument pointer is passed because clear takes no parameters.
			_members_com_torvarel_core_ActivityManager.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		public unsafe void Subscribe (global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener? listener)
		{
			const string __id = "subscribe.(Lcom/torvarel/core/ActivityManager$ActivityLifecycleListener;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null listener goes to Java as a null reference (IntPtr.Zero), and any other
				// listener is cast to Java.Lang.Object so that its Java handle can be sent.
				__args [0] = new global::Java.Interop.JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);

				_members_com_torvarel_core_ActivityManager.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// This keeps the listener wrapper reachable until the Java call returns, so the
				// handle passed above stays valid for the whole call.
				global::System.GC.KeepAlive (listener);
			}
		}

		public unsafe void Unsubscribe (global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener? listener)
		{
			const string __id = "unsubscribe.(Lcom/torvarel/core/ActivityManager$ActivityLifecycleListener;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);

				_members_com_torvarel_core_ActivityManager.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// The delegate for n_Clear is built on first use and then cached in cb_clear_Clear_V.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear_Clear_V == null)
				cb_clear_Clear_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear_Clear_V;
		}

		/// <summary>
		/// Java calls in here; native__this is resolved with DoNotTransfer because the JNI
		/// reference still belongs to the caller.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.IActivityManager __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}

		static Delegate GetSubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_Handler ()
		{
			if (cb_subscribe_Subscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V == null)
				cb_subscribe_Subscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Subscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_);
			return cb_subscribe_Subscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V;
		}

		static void n_Subscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Torvarel.Core.IActivityManager __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Like the target, the listener is resolved from a borrowed reference, and the pair is
			// then forwarded to the managed Subscribe.
			global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener? listener = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.Subscribe (listener);
		}

		static Delegate GetUnsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_Handler ()
		{
			if (cb_unsubscribe_Unsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V == null)
				cb_unsubscribe_Unsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Unsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_);
			return cb_unsubscribe_Unsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener__V;
		}

		static void n_Unsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Torvarel.Core.IActivityManager __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener? listener = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// This follows the same conversion as the subscribe callback but forwards to
			// Unsubscribe.
			__this.Unsubscribe (listener);
		}

	}
}
