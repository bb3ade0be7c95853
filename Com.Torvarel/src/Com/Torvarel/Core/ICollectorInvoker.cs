using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	[global::Android.Runtime.Register ("com/torvarel/core/Collector", DoNotGenerateAcw=true)]
	internal partial class ICollectorInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.ICollector {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Collector", typeof (ICollectorInvoker));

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

		public static global::Com.Torvarel.Core.ICollector? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ICollector> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.torvarel.core.Collector'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICollectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_collect_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetCollect_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_collect_Lkotlin_coroutines_Continuation_ == null)
				cb_collect_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Collect_Lkotlin_coroutines_Continuation_);
			return cb_collect_Lkotlin_coroutines_Continuation_;
		}

		static IntPtr n_Collect_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Torvarel.Core.ICollector __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.ICollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Collect (p0));
		}
#pragma warning restore 0169

		IntPtr id_collect_Lkotlin_coroutines_Continuation_;
		public unsafe Java.Lang.Object Collect (global::Kotlin.Coroutines.IContinuation p0)
		{
			if (id_collect_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_collect_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_collect_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
