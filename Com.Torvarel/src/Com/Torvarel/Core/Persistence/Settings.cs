using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Settings']"
	[global::Android.Runtime.Register ("com/torvarel/core/persistence/Settings", DoNotGenerateAcw=true)]
	public partial class Settings : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/persistence/Settings", typeof (Settings));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// The runtime uses this to wrap an existing Java Settings object. Transfer decides who
		/// releases the handle.
		/// </summary>
		protected Settings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.torvarel.core.persistence']/class[@name='Settings']/constructor[@name='Settings' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe Settings (global::Android.Content.Context? context, string? account, string? profile, string? environment) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This must match the Java constructor's JNI signature. It is also the key under which
			// the constructor lookup is cached.
			const string __id = "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";

			// A handle may already be attached, for example when Java created the object and the
			// runtime activated this peer. In that case no second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// These three local refs are made before the try so the finally can always release
			// them, whether construction succeeds or throws.
			IntPtr native_account = JNIEnv.NewString (account);
			IntPtr native_profile = JNIEnv.NewString (profile);
			IntPtr native_environment = JNIEnv.NewString (environment);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_account);
				__args [2] = new JniArgumentValue (native_profile);
				__args [3] = new JniArgumentValue (native_environment);
				// When GetType is a managed subclass, the Java object is created for the matching
				// Java subclass rather than plain Settings.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The handle is bound before FinishCreateInstance. That way, if the Java
				// constructor still has to run, calls back into this peer during it find the
				// managed instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_account);
				JNIEnv.DeleteLocalRef (native_profile);
				JNIEnv.DeleteLocalRef (native_environment);
				// This keeps context reachable until the call ends, so its handle in the argument
				// buffer stays valid.
				global::System.GC.KeepAlive (context);
			}
		}
	}
}
