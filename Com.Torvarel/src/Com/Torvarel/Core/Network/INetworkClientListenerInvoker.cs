using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Network {

	[global::Android.Runtime.Register ("com/torvarel/core/network/NetworkClientListener", DoNotGenerateAcw=true)]
	internal partial class INetworkClientListenerInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Network.INetworkClientListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/network/NetworkClientListener", typeof (INetworkClientListenerInvoker));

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
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Torvarel.Core.Network.INetworkClientListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.INetworkClientListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.torvarel.core.network.NetworkClientListener'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public INetworkClientListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onNetworkError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnNetworkError_Ljava_lang_String_Handler ()
		{
			if (cb_onNetworkError_Ljava_lang_String_ == null)
				cb_onNetworkError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnNetworkError_Ljava_lang_String_);
			return cb_onNetworkError_Ljava_lang_String_;
		}

		static void n_OnNetworkError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Com.Torvarel.Core.Network.INetworkClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.INetworkClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnNetworkError (message);
		}
#pragma warning restore 0169

		static Delegate? cb_onNetworkResponse_I_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnNetworkResponse_I_Ljava_lang_String_Handler ()
		{
			if (cb_onNetworkResponse_I_Ljava_lang_String_ == null)
				cb_onNetworkResponse_I_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnNetworkResponse_I_Ljava_lang_String_);
			return cb_onNetworkResponse_I_Ljava_lang_String_;
		}

		static void n_OnNetworkResponse_I_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int status, IntPtr native_response)
		{
			global::Com.Torvarel.Core.Network.INetworkClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.INetworkClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var response = JNIEnv.GetString (native_response, JniHandleOwnership.DoNotTransfer);
			__this.OnNetworkResponse (status, response);
		}
#pragma warning restore 0169

		IntPtr id_onNetworkError_Ljava_lang_String_;
		public unsafe void OnNetworkError (string message)
		{
			if (id_onNetworkError_Ljava_lang_String_ == IntPtr.Zero)
				id_onNetworkError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onNetworkError", "(Ljava/lang/String;)V");
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_message);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onNetworkError_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_message);
		}

		IntPtr id_onNetworkResponse_I_Ljava_lang_String_;
		public unsafe void OnNetworkResponse (int status, string response)
		{
			if (id_onNetworkResponse_I_Ljava_lang_String_ == IntPtr.Zero)
				id_onNetworkResponse_I_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onNetworkResponse", "(ILjava/lang/String;)V");
			IntPtr native_response = JNIEnv.NewString (response);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (status);
			__args [1] = new JValue (native_response);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onNetworkResponse_I_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_response);
		}
	}
}
