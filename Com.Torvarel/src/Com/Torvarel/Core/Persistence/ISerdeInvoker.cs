/*
 * Wraps a Java object implementing the Serde interface so managed code can read its two getters,
 * and exposes callbacks so Java can read them from a managed implementation. The constructor
 * checks the handle and keeps a global reference to the object's class. Each getter looks up its
 * method ID on that class once, calls it, and wraps the local reference that comes back. The
 * static handlers build delegates on first use, and these route Java calls to the managed object's
 * properties.
 */
using System;
using System.Diagnostics;

using Android.Runtime;

namespace Com.Torvarel.Core.Persistence {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='Serde']"
	[Register ("com/torvarel/core/persistence/Serde", DoNotGenerateAcw=true)]
	internal class ISerdeInvoker : global::Java.Lang.Object, ISerde {
		/// <summary>
		/// Binds this type to the Java Serde interface, which Validate uses to reject handles of
		/// other types.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/persistence/Serde", typeof (ISerdeInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		nint class_ref;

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

		public static ISerde? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISerde>(handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle that is not a Serde throws
		/// InvalidCastException and no peer is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			const string __id = "com.torvarel.core.persistence.Serde";

			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new InvalidCastException (string.Concat ("Unable to convert instance of type '", JNIEnv.GetClassNameFromInstance (handle), "' to type '", __id, "'."));
			}

			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after the delete keeps a repeated Dispose from deleting the same
		/// global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The object's class is kept as a global reference because the local one from
		/// GetObjectClass expires with the current JNI frame.
		/// </summary>
		public ISerdeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getDeserializer;
#pragma warning disable 0169
		static Delegate GetGetDeserializerHandler ()
		{
			if (cb_getDeserializer == null)
				cb_getDeserializer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeserializer);
			return cb_getDeserializer;
		}

		/// <summary>
		/// Looks up the managed Serde without taking the caller's reference, and returns a new
		/// local reference to its deserializer.
		/// </summary>
		static IntPtr n_GetDeserializer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.ISerde __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.ISerde> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Deserializer);
		}
#pragma warning restore 0169

		IntPtr id_getDeserializer;
		/// <summary>
		/// The method ID is looked up on first read. The result is wrapped with TransferLocalRef,
		/// so the wrapper owns the reference.
		/// </summary>
		public global::Com.Torvarel.Core.Persistence.IDeserializer? Deserializer {
			get {
				if (id_getDeserializer == IntPtr.Zero)
					id_getDeserializer = JNIEnv.GetMethodID (class_ref, "getDeserializer", "()Lcom/torvarel/core/persistence/Deserializer;");
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.IDeserializer> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDeserializer), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getSerializer;
#pragma warning disable 0169
		static Delegate GetGetSerializerHandler ()
		{
			if (cb_getSerializer == null)
				cb_getSerializer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerializer);
			return cb_getSerializer;
		}

		static IntPtr n_GetSerializer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Persistence.ISerde __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.ISerde> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Serializer);
		}
#pragma warning restore 0169

		IntPtr id_getSerializer;
		/// <summary>
		/// Works the same way as Deserializer, but calls Java getSerializer() and wraps the result
		/// as ISerializer.
		/// </summary>
		public global::Com.Torvarel.Core.Persistence.ISerializer? Serializer {
			get {
				if (id_getSerializer == IntPtr.Zero)
					id_getSerializer = JNIEnv.GetMethodID (class_ref, "getSerializer", "()Lcom/torvarel/core/persistence/Serializer;");
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Persistence.ISerializer> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getSerializer), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
