/*
 * Lets managed code build a Java ResourceEntity holding a response string, an ETag string and a
 * ResponseStatus, read those parts back and get copies, all over JNI. Strings are sent as new Java
 * string local references that are deleted when each call ends, and ResponseStatus is sent as the
 * handle of an existing object. Every getter, component method and Copy asks Java again, so the
 * managed side holds only the handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Network {

	// Metadata.xml XPath class reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']"
	[global::Android.Runtime.Register ("com/torvarel/core/network/ResourceEntity", DoNotGenerateAcw=true)]
	public sealed class ResourceEntity : global::Java.Lang.Object {

		/// <summary>
		/// This is the JNI handle of the Java class, taken from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// binds.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This constructor wraps a Java object that already exists, such as one returned by Copy
		/// or a getter, and no Java constructor runs.
		/// </summary>
		internal ResourceEntity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/torvarel/core/network/ResourceEntity", typeof (ResourceEntity));

		// Metadata.xml XPath constructor reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/constructor[@name='ResourceEntity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ResourceEntity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object exists, so construction is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The no-argument constructor is called with a null argument pointer, and SetHandle
			// takes ownership of the new local reference before FinishCreateInstance runs.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/constructor[@name='ResourceEntity' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.torvarel.core.network.ResponseStatus']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/network/ResponseStatus;)V", "")]
		public unsafe ResourceEntity (string? response, string? etag, global::Com.Torvarel.Core.Network.ResponseStatus? status) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are turned into Java local references before the try block, so the
			// finally block can delete each of them.
			IntPtr native_response = global::Android.Runtime.JNIEnv.NewString (response);
			IntPtr native_etag = global::Android.Runtime.JNIEnv.NewString (etag);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_response);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_etag);
				// A null status is sent as IntPtr.Zero, and any other status is sent as its Java
				// handle.
				__args [2] = new global::Java.Interop.JniArgumentValue ((status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/network/ResponseStatus;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/network/ResponseStatus;)V", this, __args);
			} finally {
				// Both temporary strings are deleted even if construction throws, while KeepAlive
				// keeps the status wrapper valid until this point.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_response);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_etag);
				global::System.GC.KeepAlive (status);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='getEtag' and count(parameter)=0]"
		public unsafe string? Etag {
			[Register ("getEtag", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getEtag.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString converts the Java string and releases the local reference. The
				// nullable return allows for a null result.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='getResponse' and count(parameter)=0]"
		public unsafe string? Response {
			[Register ("getResponse", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getResponse.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// This reads the response through getResponse, which is a separate Java call from
				// component1.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='getStatus' and count(parameter)=0]"
		public unsafe global::Com.Torvarel.Core.Network.ResponseStatus? Status {
			[Register ("getStatus", "()Lcom/torvarel/core/network/ResponseStatus;", "")]
			get {
				const string __id = "getStatus.()Lcom/torvarel/core/network/ResponseStatus;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The status object is wrapped with ownership of its local reference, and a null
				// result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.ResponseStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string? Component1 ()
		{
			const string __id = "component1.()Ljava/lang/String;";
			// component1 has its own method id, so it is a separate JNI call from the Response and
			// Etag getters even though it also returns a string.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string? Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			// component2 is likewise a separate string-returning Java call, looked up by its own
			// id.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lcom/torvarel/core/network/ResponseStatus;", "")]
		public unsafe global::Com.Torvarel.Core.Network.ResponseStatus? Component3 ()
		{
			const string __id = "component3.()Lcom/torvarel/core/network/ResponseStatus;";
			// This returns a ResponseStatus, the same type that Status returns, but through its
			// own Java method.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.ResponseStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/package[@name='com.torvarel.core.network']/class[@name='ResourceEntity']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.torvarel.core.network.ResponseStatus']]"
		[Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/network/ResponseStatus;)Lcom/torvarel/core/network/ResourceEntity;", "")]
		public unsafe global::Com.Torvarel.Core.Network.ResourceEntity? Copy (string? response, string? etag, global::Com.Torvarel.Core.Network.ResponseStatus? status)
		{
			// Java takes all three values, not just the ones that change. The result is whatever
			// object Java returns, wrapped with ownership of its local reference, and this
			// wrapper's handle is not touched.
			const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Lcom/torvarel/core/network/ResponseStatus;)Lcom/torvarel/core/network/ResourceEntity;";
			IntPtr native_response = global::Android.Runtime.JNIEnv.NewString (response);
			IntPtr native_etag = global::Android.Runtime.JNIEnv.NewString (etag);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_response);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_etag);
				// A null status is passed to Java as a null reference.
				__args [2] = new global::Java.Interop.JniArgumentValue ((status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Network.ResourceEntity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block frees both temporary strings and keeps the status wrapper
				// alive until the copy call has returned.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_response);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_etag);
				global::System.GC.KeepAlive (status);
			}
		}

	}
}
