/*
 * Wraps a Java object that implements the queueing interface so managed code can call it, and also
 * lets Java call into a managed implementation. Outgoing calls go through the public members. Each
 * one looks up its Java method ID once on class_ref, turns its arguments into JNI local
 * references, calls through JNIEnv, then frees those references and wraps any result. Incoming
 * calls go the other way: the static Get…Handler methods, named in the interface's Register
 * attributes, build and cache a delegate to an n_ method. That method finds the managed object
 * behind the Java handle and forwards the call to it. class_ref is set in the constructor and
 * released in Dispose, and every method ID lookup depends on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Android.Runtime;

namespace Com.Torvarel.Core.Persistence {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']"
	[Register ("com/torvarel/core/persistence/QueueingDao", DoNotGenerateAcw=true)]
	internal class IQueueingDaoInvoker : global::Java.Lang.Object, IQueueingDao {
		/// <summary>
		/// Binds this type to the Java interface name. java_class_ref and JniPeerMembers both read
		/// from this, and Validate tests incoming handles against the interface class it resolves.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/persistence/QueueingDao", typeof (IQueueingDaoInvoker));

		/// <summary>
		/// This is the interface class itself, which differs from class_ref, the concrete class of
		/// the wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object; every GetMethodID
		/// call here resolves against it. IntPtr.Zero means it is not set yet or has already been
		/// released.
		/// </summary>
		nint class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the object's own class, the same class the method IDs are looked up on.
		/// </summary>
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

		/// <summary>
		/// Returns the managed peer for handle as IQueueingDao; transfer decides whether the
		/// caller's reference is taken over.
		/// </summary>
		public static IQueueingDao? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IQueueingDao>(handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument. A handle whose object is not an instance of the
		/// interface class therefore throws InvalidCastException before any peer state exists, and
		/// the message names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			const string __id = "com.torvarel.core.persistence.QueueingDao";

			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new InvalidCastException (string.Concat ("Unable to convert instance of type '", JNIEnv.GetClassNameFromInstance (handle), "' to type '", __id, "'."));
			}

			return handle;
		}

		/// <summary>
		/// Deletes the class global reference and zeroes the field, so a second Dispose skips the
		/// delete; the base then releases the instance handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference that is only valid in the current JNI frame. It
		/// is promoted to a global reference so it survives across later calls, and the local one
		/// is then dropped.
		/// </summary>
		public IQueueingDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// One delegate shared by all instances, created on the first request and reused
		/// afterwards.
		/// </summary>
		static Delegate? cb_dequeue;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on IQueueingDao.Dequeue(). It supplies the
		/// function Java invokes when a managed class implements the interface.
		/// </summary>
		static Delegate GetDequeueHandler ()
		{
			if (cb_dequeue == null)
				cb_dequeue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Dequeue);
			return cb_dequeue;
		}

		/// <summary>
		/// Entry point for Java callers. It finds the managed object behind native__this, calls its
		/// Dequeue, and returns a fresh local reference to the result for Java to own.
		/// </summary>
		static IntPtr n_Dequeue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the JNI caller's frame, so
			// the managed lookup must not delete it.
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Dequeue ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for this instance; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_dequeue;
		public Java.Lang.Object? Dequeue ()
		{
			if (id_dequeue == IntPtr.Zero)
				id_dequeue = JNIEnv.GetMethodID (class_ref, "dequeue", "()Ljava/lang/Object;");
			// TransferLocalRef hands the local reference returned by CallObjectMethod to the
			// wrapper, which then owns and releases it.
			return global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_dequeue), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_dequeue_I;
#pragma warning disable 0169
		static Delegate GetDequeue_IHandler ()
		{
			if (cb_dequeue_I == null)
				cb_dequeue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Dequeue_I);
			return cb_dequeue_I;
		}

		/// <summary>
		/// count passes straight through, and the managed list that comes back is converted into a
		/// java.util.List local reference for the caller.
		/// </summary>
		static IntPtr n_Dequeue_I (IntPtr jnienv, IntPtr native__this, int count)
		{
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList.ToLocalJniHandle (__this.Dequeue (count));
		}
#pragma warning restore 0169

		IntPtr id_dequeue_I;
		/// <summary>
		/// Calls Java dequeue(int) and wraps the returned java.util.List in a JavaList, which takes
		/// ownership of that local reference.
		/// </summary>
		public unsafe global::System.Collections.IList? Dequeue (int count)
		{
			if (id_dequeue_I == IntPtr.Zero)
				id_dequeue_I = JNIEnv.GetMethodID (class_ref, "dequeue", "(I)Ljava/util/List;");
			// A one-slot argument array on the stack, valid only for the duration of this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (count);
			return JavaList.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_dequeue_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_enqueue_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetEnqueue_Ljava_util_List_Handler ()
		{
			if (cb_enqueue_Ljava_util_List_ == null)
				cb_enqueue_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Enqueue_Ljava_util_List_);
			return cb_enqueue_Ljava_util_List_;
		}

		/// <summary>
		/// Receives a java.util.List from Java and forwards it to the managed Enqueue(IList)
		/// overload.
		/// </summary>
		static void n_Enqueue_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_items)
		{
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wrapped with DoNotTransfer because the Java caller still owns the list reference.
			global::System.Collections.IList? items = global::Android.Runtime.JavaList.FromJniHandle (native_items, JniHandleOwnership.DoNotTransfer);
			__this.Enqueue (items!);
		}
#pragma warning restore 0169

		IntPtr id_enqueue_Ljava_util_List_;
		/// <summary>
		/// The two Enqueue overloads are told apart on the Java side only by their JNI signatures,
		/// List versus Object.
		/// </summary>
		public unsafe void Enqueue (global::System.Collections.IList items)
		{
			if (id_enqueue_Ljava_util_List_ == IntPtr.Zero)
				id_enqueue_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "enqueue", "(Ljava/util/List;)V");
			// Creates a new local reference that this method owns, so it must be freed after the
			// call.
			IntPtr native_items = global::Android.Runtime.JavaList.ToLocalJniHandle (items);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_items);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enqueue_Ljava_util_List_, __args);
			// Released right after the call, so repeated enqueues do not pile up local references
			// in a long-lived JNI frame.
			JNIEnv.DeleteLocalRef (native_items);
		}

		static Delegate? cb_enqueue_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetEnqueue_Ljava_lang_Object_Handler ()
		{
			if (cb_enqueue_Ljava_lang_Object_ == null)
				cb_enqueue_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Enqueue_Ljava_lang_Object_);
			return cb_enqueue_Ljava_lang_Object_;
		}

		static void n_Enqueue_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The item is looked up without taking ownership, as with the list overload.
			global::Java.Lang.Object? item = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Enqueue (item!);
		}
#pragma warning restore 0169

		IntPtr id_enqueue_Ljava_lang_Object_;
		/// <summary>
		/// Same pattern as the list overload, but with a single object reference.
		/// </summary>
		public unsafe void Enqueue (Java.Lang.Object item)
		{
			if (id_enqueue_Ljava_lang_Object_ == IntPtr.Zero)
				id_enqueue_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "enqueue", "(Ljava/lang/Object;)V");
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enqueue_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_item);
		}

		static Delegate? cb_resize_I;
#pragma warning disable 0169
		static Delegate GetResize_IHandler ()
		{
			if (cb_resize_I == null)
				cb_resize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_Resize_I);
			return cb_resize_I;
		}

		/// <summary>
		/// An int needs no reference handling, so it is forwarded as is.
		/// </summary>
		static void n_Resize_I (IntPtr jnienv, IntPtr native__this, int size)
		{
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Resize (size);
		}
#pragma warning restore 0169

		IntPtr id_resize_I;
		/// <summary>
		/// No local reference is created here, so nothing is released after the call.
		/// </summary>
		public unsafe void Resize (int size)
		{
			if (id_resize_I == IntPtr.Zero)
				id_resize_I = JNIEnv.GetMethodID (class_ref, "resize", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (size);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_resize_I, __args);
		}

		/// <summary>
		/// From here on the members come from IKeyValueDao, which IQueueingDao extends, so the
		/// invoker must bind them as well.
		/// </summary>
		static Delegate? cb_getAll;
#pragma warning disable 0169
		static Delegate GetGetAllHandler ()
		{
			if (cb_getAll == null)
				cb_getAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAll);
			return cb_getAll;
		}

		/// <summary>
		/// Converts the managed dictionary into a java.util.Map local reference for the Java
		/// caller.
		/// </summary>
		static IntPtr n_GetAll (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaDictionary.ToLocalJniHandle (__this.All);
		}
#pragma warning restore 0169

		IntPtr id_getAll;
		/// <summary>
		/// Maps Java getAll(), which returns a java.util.Map. Each read of the property makes a new
		/// JNI call.
		/// </summary>
		public global::System.Collections.IDictionary? All {
			get {
				if (id_getAll == IntPtr.Zero)
					id_getAll = JNIEnv.GetMethodID (class_ref, "getAll", "()Ljava/util/Map;");
				return JavaDictionary.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAll), JniHandleOwnership.TransferLocalRef);
			}
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}
#pragma warning restore 0169

		IntPtr id_clear;
		/// <summary>
		/// Takes no arguments, so the call needs neither an argument array nor any reference
		/// cleanup.
		/// </summary>
		public void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_clear);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.Contains (key!);
		}
#pragma warning restore 0169

		IntPtr id_contains_Ljava_lang_Object_;
		/// <summary>
		/// Calls Java contains(Object) with the key passed as a temporary local reference.
		/// </summary>
		public unsafe bool Contains (Java.Lang.Object key)
		{
			if (id_contains_Ljava_lang_Object_ == IntPtr.Zero)
				id_contains_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "contains", "(Ljava/lang/Object;)Z");
			IntPtr native_key = JNIEnv.ToLocalJniHandle (key);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_key);
			// The boolean is stored first, so the key's local reference can be deleted before the
			// method returns.
			var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_contains_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_key);
			return __rm;
		}

		static Delegate? cb_count;
#pragma warning disable 0169
		static Delegate GetCountHandler ()
		{
			if (cb_count == null)
				cb_count = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Count);
			return cb_count;
		}

		/// <summary>
		/// Forwards to the managed Count(); the int comes back to Java directly.
		/// </summary>
		static int n_Count (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Count ();
		}
#pragma warning restore 0169

		IntPtr id_count;
		/// <summary>
		/// Each call crosses into Java; nothing is cached apart from the method ID.
		/// </summary>
		public int Count ()
		{
			if (id_count == IntPtr.Zero)
				id_count = JNIEnv.GetMethodID (class_ref, "count", "()I");
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_count);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			__this.Delete (key!);
		}
#pragma warning restore 0169

		IntPtr id_delete_Ljava_lang_Object_;
		/// <summary>
		/// Passes the key as a local reference and frees it once the Java call returns.
		/// </summary>
		public unsafe void Delete (Java.Lang.Object key)
		{
			if (id_delete_Ljava_lang_Object_ == IntPtr.Zero)
				id_delete_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/lang/Object;)V");
			IntPtr native_key = JNIEnv.ToLocalJniHandle (key);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_key);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_key);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? key = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Get (key!));
		}
#pragma warning restore 0169

		IntPtr id_get_Ljava_lang_Object_;
		/// <summary>
		/// Calls Java get(Object) and returns its result as a Java.Lang.Object; a null from Java
		/// comes back as null.
		/// </summary>
		public unsafe Java.Lang.Object? Get (Java.Lang.Object key)
		{
			if (id_get_Ljava_lang_Object_ == IntPtr.Zero)
				id_get_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;)Ljava/lang/Object;");
			IntPtr native_key = JNIEnv.ToLocalJniHandle (key);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_key);
			// The result is wrapped and owns its own local reference before the key's reference is
			// freed on the next line.
			global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_get_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_key);
			return __ret;
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? item = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Insert (item!);
		}
#pragma warning restore 0169

		IntPtr id_insert_Ljava_lang_Object_;
		/// <summary>
		/// Follows the same one-object pattern as Enqueue(Java.Lang.Object); only the Java method
		/// name differs.
		/// </summary>
		public unsafe void Insert (Java.Lang.Object item)
		{
			if (id_insert_Ljava_lang_Object_ == IntPtr.Zero)
				id_insert_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "insert", "(Ljava/lang/Object;)V");
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_insert_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_item);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList.ToLocalJniHandle (__this.Keys ());
		}
#pragma warning restore 0169

		IntPtr id_keys;
		/// <summary>
		/// Maps Java keys(), which returns a java.util.List wrapped as an IList.
		/// </summary>
		public global::System.Collections.IList? Keys ()
		{
			if (id_keys == IntPtr.Zero)
				id_keys = JNIEnv.GetMethodID (class_ref, "keys", "()Ljava/util/List;");
			return JavaList.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_keys), JniHandleOwnership.TransferLocalRef);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PurgeExpired ();
		}
#pragma warning restore 0169

		IntPtr id_purgeExpired;
		/// <summary>
		/// A void call with no arguments into Java purgeExpired().
		/// </summary>
		public void PurgeExpired ()
		{
			if (id_purgeExpired == IntPtr.Zero)
				id_purgeExpired = JNIEnv.GetMethodID (class_ref, "purgeExpired", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_purgeExpired);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? item = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Update (item!);
		}
#pragma warning restore 0169

		IntPtr id_update_Ljava_lang_Object_;
		/// <summary>
		/// Same single-object pattern, aimed at Java update(Object).
		/// </summary>
		public unsafe void Update (Java.Lang.Object item)
		{
			if (id_update_Ljava_lang_Object_ == IntPtr.Zero)
				id_update_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/lang/Object;)V");
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_update_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_item);
		}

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
			global::Com.Torvarel.Core.Persistence.IQueueingDao __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IQueueingDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? item = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.Upsert (item!);
		}
#pragma warning restore 0169

		IntPtr id_upsert_Ljava_lang_Object_;
		/// <summary>
		/// Same single-object pattern, aimed at Java upsert(Object); its local reference is freed
		/// after the call, as in the other one-argument methods.
		/// </summary>
		public unsafe void Upsert (Java.Lang.Object item)
		{
			if (id_upsert_Ljava_lang_Object_ == IntPtr.Zero)
				id_upsert_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "upsert", "(Ljava/lang/Object;)V");
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_item);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_upsert_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_item);
		}

	}
}
