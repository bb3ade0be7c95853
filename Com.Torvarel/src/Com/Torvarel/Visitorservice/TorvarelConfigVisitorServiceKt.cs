/*
 * Exposes static Java methods that read and write three visitor-service settings on a
 * TorvarelConfig: an override profile string, an override URL string and a refresh interval held
 * as a Java Long. Each accessor packs its arguments into a stack-allocated JNI argument array and
 * invokes the static method by its name-and-signature string through the shared peer members. It
 * then converts any result to a managed value and keeps the managed arguments alive until the call
 * returns. Outside its assembly the class offers only static members, because its constructor is
 * internal.
 */
using Com.Torvarel.Visitorservice;
using Com.Torvarel.Core.Messaging;
using Java.Util;
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Torvarel.Visitorservice
{
	[global::Android.Runtime.Register ("com/torvarel/visitorservice/TorvarelConfigVisitorServiceKt", DoNotGenerateAcw=true)]
	public sealed class TorvarelConfigVisitorServiceKt : global::Java.Lang.Object {
		/// <summary>
		/// Peer data for the Java class; the static methods below are found through its
		/// StaticMethods using the name-and-signature strings they pass.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/torvarel/visitorservice/TorvarelConfigVisitorServiceKt", typeof (TorvarelConfigVisitorServiceKt));

		/// <summary>
		/// The new modifier hides the inherited member; every caller gets the one class handle held
		/// by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
			get { return _members.JniPeerType.PeerReference.Handle; }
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
			// Unlike the invoker types, this returns the class shared by all instances instead of
			// a per-object class reference.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle never returns DynamicallyAccessedMembersTypes.All.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so an instance only arises from wrapping an existing Java reference; transfer
		/// decides whether that reference is taken over.
		/// </summary>
		internal TorvarelConfigVisitorServiceKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/field[@name='VISITOR_SERVICE_OVERRIDE_PROFILE']"
		[Register ("VISITOR_SERVICE_OVERRIDE_PROFILE")]
		public const string VisitorServiceOverrideProfile = (string) "override_visitor_service_profile";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/field[@name='VISITOR_SERVICE_OVERRIDE_URL']"
		[Register ("VISITOR_SERVICE_OVERRIDE_URL")]
		public const string VisitorServiceOverrideUrl = (string) "override_visitor_service_url";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/field[@name='VISITOR_SERVICE_REFRESH_INTERVAL']"
		[Register ("VISITOR_SERVICE_REFRESH_INTERVAL")]
		public const string VisitorServiceRefreshInterval = (string) "override_visitor_refresh_interval";

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/method[@name='getOverrideVisitorServiceProfile' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.TorvarelConfig']]"
		[Register ("getOverrideVisitorServiceProfile", "(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", "")]
		public static unsafe string? GetOverrideVisitorServiceProfile (global::Com.Torvarel.Core.TorvarelConfig? obj)
		{
			// A null config is sent as a zero handle, which Java receives as null.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The key must match the Java method name and JNI signature exactly, or the static
				// method lookup fails at call time.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getOverrideVisitorServiceProfile.(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", __args);
				// TransferLocalRef frees the returned local reference after the conversion; a null
				// Java string comes back as null.
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs in finally so the config wrapper, and with it the handle placed in the
				// argument array, cannot be collected before the Java call completes.
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/method[@name='getOverrideVisitorServiceUrl' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.TorvarelConfig']]"
		[Register ("getOverrideVisitorServiceUrl", "(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", "")]
		public static unsafe string? GetOverrideVisitorServiceUrl (global::Com.Torvarel.Core.TorvarelConfig? obj)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// Same call pattern as the profile getter; only the target method differs.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getOverrideVisitorServiceUrl.(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/method[@name='getVisitorServiceRefreshInterval' and count(parameter)=1 and parameter[1][@type='com.torvarel.core.TorvarelConfig']]"
		[Register ("getVisitorServiceRefreshInterval", "(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/Long;", "")]
		public static unsafe global::Java.Lang.Long? GetVisitorServiceRefreshInterval (global::Com.Torvarel.Core.TorvarelConfig? obj)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getVisitorServiceRefreshInterval.(Lcom/torvarel/core/TorvarelConfig;)Ljava/lang/Long;", __args);
				// The result stays a Java Long wrapper rather than a long, so a null result can be
				// returned as null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/method[@name='setOverrideVisitorServiceProfile' and count(parameter)=2 and parameter[1][@type='com.torvarel.core.TorvarelConfig'] and parameter[2][@type='java.lang.String']]"
		[Register ("setOverrideVisitorServiceProfile", "(Lcom/torvarel/core/TorvarelConfig;Ljava/lang/String;)V", "")]
		public static unsafe void SetOverrideVisitorServiceProfile (global::Com.Torvarel.Core.TorvarelConfig? obj, string? value)
		{
			// The Java string is created before the try block, so the finally block always has a
			// handle to delete, even when the call throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue (native_value);
				_members.StaticMethods.InvokeVoidMethod ("setOverrideVisitorServiceProfile.(Lcom/torvarel/core/TorvarelConfig;Ljava/lang/String;)V", __args);
			} finally {
				// Frees the local string reference; without this, each call would leave a local
				// reference behind.
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/method[@name='setOverrideVisitorServiceUrl' and count(parameter)=2 and parameter[1][@type='com.torvarel.core.TorvarelConfig'] and parameter[2][@type='java.lang.String']]"
		[Register ("setOverrideVisitorServiceUrl", "(Lcom/torvarel/core/TorvarelConfig;Ljava/lang/String;)V", "")]
		public static unsafe void SetOverrideVisitorServiceUrl (global::Com.Torvarel.Core.TorvarelConfig? obj, string? value)
		{
			// Mirrors the profile setter: the string is created first and deleted in finally.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue (native_value);
				_members.StaticMethods.InvokeVoidMethod ("setOverrideVisitorServiceUrl.(Lcom/torvarel/core/TorvarelConfig;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='TorvarelConfigVisitorServiceKt']/method[@name='setVisitorServiceRefreshInterval' and count(parameter)=2 and parameter[1][@type='com.torvarel.core.TorvarelConfig'] and parameter[2][@type='java.lang.Long']]"
		[Register ("setVisitorServiceRefreshInterval", "(Lcom/torvarel/core/TorvarelConfig;Ljava/lang/Long;)V", "")]
		public static unsafe void SetVisitorServiceRefreshInterval (global::Com.Torvarel.Core.TorvarelConfig? obj, global::Java.Lang.Long? value)
		{
			// No temporary Java object is created here, so the finally block holds only KeepAlive
			// calls and nothing to delete.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// A null value is sent as a zero handle, so Java receives a null Long.
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setVisitorServiceRefreshInterval.(Lcom/torvarel/core/TorvarelConfig;Ljava/lang/Long;)V", __args);
			} finally {
				global::System.GC.KeepAlive (obj);
				// value must also stay alive, because its handle went into the argument array
				// directly.
				global::System.GC.KeepAlive (value);
			}
		}
	}
}
