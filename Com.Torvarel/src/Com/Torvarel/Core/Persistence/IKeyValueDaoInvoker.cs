using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence {

	[global::Android.Runtime.Register ("com/torvarel/core/persistence/KeyValueDao", DoNotGenerateAcw=true)]
	internal partial class IKeyValueDaoInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Persistence.IKeyValueDao {
		/// <summary>
		/// The members are keyed by the interface's Java name. The method calls below use the
		/// per-instance class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/persistence/KeyValueDao", typeof (IKeyValueDaoInvoker));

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
			// This is the runtime class of the wrapped object, captured in the constructor, not
			// the KeyValueDao interface class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Torvarel.Core.Persistence.IKeyValueDao? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (handle, transfer);
		}

		/// <summary>
		/// This runs before the base constructor takes the handle. A handle whose object is not a
		/// KeyValueDao throws InvalidCastException instead of producing a wrapper that fails later
		/// on a call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.torvarel.core.persistence.KeyValueDao'.");
			return handle;
		}

		/// <summary>
		/// The global class ref belongs to this instance. It is released once and zeroed, so
		/// repeated Dispose calls are harmless.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class ref from GetObjectClass dies with the JNI frame. It is promoted to a
		/// global ref so the cached method IDs keep a valid class, and then the local is deleted.
		/// </summary>
		public IKeyValueDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The delegate is cached in a static field so native code can keep calling it and it is
		/// never collected. The lazy check has no lock. A race only builds an equivalent delegate
		/// twice.
		/// </summary>
		static Delegate? cb_getAll;
#pragma warning disable 0169
		/// <summary>
		/// This getter is found by name through the connector string in IKeyValueDao's Register
		/// attribute and is never called directly. Keep the name in step with that string.
		/// </summary>
		static Delegate GetGetAllHandler ()
		{
			if (cb_getAll == null)
				cb_getAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAll);
			return cb_getAll;
		}

		/// <summary>
		/// Java calls this when a managed class implements KeyValueDao. native__this is borrowed
		/// from the caller's frame, hence DoNotTransfer. The returned local ref becomes owned by
		/// the Java side.
		/// </summary>
		static IntPtr n_GetAll (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaDictionary.ToLocalJniHandle (__this.All);
		}
#pragma warning restore 0169

		static Delegate? cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}
#pragma warning restore 0169

		static Delegate? cb_contains_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetContains_Ljava_lang_Object_Handler ()
		{
			if (cb_contains_Ljava_lang_Object_ == null)
				cb_contains_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Contains_Ljava_lang_Object_);
			return cb_contains_Ljava_lang_Object_;
		}

		static bool n_Contains_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java key arrives as a zero handle and becomes null before it reaches
			// Contains.
			var key = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.Contains (key);
		}
#pragma warning restore 0169

		static Delegate? cb_count;
#pragma warning disable 0169
		static Delegate GetCountHandler ()
		{
			if (cb_count == null)
				cb_count = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Count);
			return cb_count;
		}

		static int n_Count (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Count ();
		}
#pragma warning restore 0169

		static Delegate? cb_delete_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetDelete_Ljava_lang_Object_Handler ()
		{
			if (cb_delete_Ljava_lang_Object_ == null)
				cb_delete_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Delete_Ljava_lang_Object_);
			return cb_delete_Ljava_lang_Object_;
		}

		static void n_Delete_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			__this.Delete (key);
		}
#pragma warning restore 0169

		static Delegate? cb_get_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_Object_Handler ()
		{
			if (cb_get_Ljava_lang_Object_ == null)
				cb_get_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Get_Ljava_lang_Object_);
			return cb_get_Ljava_lang_Object_;
		}

		static IntPtr n_Get_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			// A null result goes back to Java as a zero handle. Otherwise a fresh local ref is
			// returned, which the Java caller's frame then owns.
			return JNIEnv.ToLocalJniHandle (__this.Get (key));
		}
#pragma warning restore 0169

		static Delegate? cb_insert_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetInsert_Ljava_lang_Object_Handler ()
		{
			if (cb_insert_Ljava_lang_Object_ == null)
				cb_insert_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Insert_Ljava_lang_Object_);
			return cb_insert_Ljava_lang_Object_;
		}

		static void n_Insert_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var item = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Insert (item);
		}
#pragma warning restore 0169

		static Delegate? cb_keys;
#pragma warning disable 0169
		static Delegate GetKeysHandler ()
		{
			if (cb_keys == null)
				cb_keys = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Keys);
			return cb_keys;
		}

		static IntPtr n_Keys (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed IList is converted into a java.util.List handle before it is returned.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.Keys ());
		}
#pragma warning restore 0169

		static Delegate? cb_purgeExpired;
#pragma warning disable 0169
		static Delegate GetPurgeExpiredHandler ()
		{
			if (cb_purgeExpired == null)
				cb_purgeExpired = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PurgeExpired);
			return cb_purgeExpired;
		}

		static void n_PurgeExpired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PurgeExpired ();
		}
#pragma warning restore 0169

		static Delegate? cb_update_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_lang_Object_Handler ()
		{
			if (cb_update_Ljava_lang_Object_ == null)
				cb_update_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Update_Ljava_lang_Object_);
			return cb_update_Ljava_lang_Object_;
		}

		static void n_Update_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var item = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Update (item);
		}
#pragma warning restore 0169

		static Delegate? cb_upsert_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetUpsert_Ljava_lang_Object_Handler ()
		{
			if (cb_upsert_Ljava_lang_Object_ == null)
				cb_upsert_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Upsert_Ljava_lang_Object_);
			return cb_upsert_Ljava_lang_Object_;
		}

		static void n_Upsert_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			global::Com.Torvarel.Core.Persistence.IKeyValueDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IKeyValueDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var item = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Upsert (item);
		}
#pragma warning restore 0169

		IntPtr id_getAll;
		public unsafe global::System.Collections.IDictionary All {
			get {
				// The method ID is resolved once per instance against the runtime class, so it
				// targets the concrete implementation. Concurrent first calls just look it up
				// twice and store the same value.
				if (id_getAll == IntPtr.Zero)
					id_getAll = JNIEnv.GetMethodID (class_ref, "getAll", "()Ljava/util/Map;");
				// TransferLocalRef hands the local ref from the call to the returned wrapper,
				// which frees it. Nothing is left for this frame to delete.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAll), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_clear;
		public unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_clear);
		}

		IntPtr id_contains_Ljava_lang_Object_;
		public unsafe bool Contains (Java.Lang.Object key)
		{
			if (id_contains_Ljava_lang_Object_ == IntPtr.Zero)
				id_contains_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "contains", "(Ljava/lang/Object;)Z");
			// The argument buffer only has to outlive the JNI call, so stack allocation is enough.
			JValue* __args = stackalloc JValue [1];
			// The key is passed as its Java handle. A null key goes to Java as a null reference.
			__args [0] = new JValue (key);
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_contains_Ljava_lang_Object_, __args);
		}

		IntPtr id_count;
		public unsafe int Count ()
		{
			if (id_count == IntPtr.Zero)
				id_count = JNIEnv.GetMethodID (class_ref, "count", "()I");
			// The Java int is 32-bit, so a count above int.MaxValue cannot be represented here.
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_count);
		}

		IntPtr id_delete_Ljava_lang_Object_;
		public unsafe void Delete (Java.Lang.Object key)
		{
			if (id_delete_Ljava_lang_Object_ == IntPtr.Zero)
				id_delete_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (key);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_lang_Object_, __args);
		}

		IntPtr id_get_Ljava_lang_Object_;
		public unsafe Java.Lang.Object Get (Java.Lang.Object key)
		{
			if (id_get_Ljava_lang_Object_ == IntPtr.Zero)
				id_get_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (key);
			// A null Java return becomes null here, even though the signature is not marked
			// nullable.
			return global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_get_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_insert_Ljava_lang_Object_;
		public unsafe void Insert (Java.Lang.Object item)
		{
			if (id_insert_Ljava_lang_Object_ == IntPtr.Zero)
				id_insert_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "insert", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_insert_Ljava_lang_Object_, __args);
		}

		IntPtr id_keys;
		public unsafe global::System.Collections.IList Keys ()
		{
			if (id_keys == IntPtr.Zero)
				id_keys = JNIEnv.GetMethodID (class_ref, "keys", "()Ljava/util/List;");
			// The returned list wraps the Java list handle and takes over its local ref.
			return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_keys), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_purgeExpired;
		public unsafe void PurgeExpired ()
		{
			if (id_purgeExpired == IntPtr.Zero)
				id_purgeExpired = JNIEnv.GetMethodID (class_ref, "purgeExpired", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_purgeExpired);
		}

		IntPtr id_update_Ljava_lang_Object_;
		public unsafe void Update (Java.Lang.Object item)
		{
			if (id_update_Ljava_lang_Object_ == IntPtr.Zero)
				id_update_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_update_Ljava_lang_Object_, __args);
		}

		IntPtr id_upsert_Ljava_lang_Object_;
		public unsafe void Upsert (Java.Lang.Object item)
		{
			if (id_upsert_Ljava_lang_Object_ == IntPtr.Zero)
				id_upsert_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "upsert", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_upsert_Ljava_lang_Object_, __args);
		}
	}
}
