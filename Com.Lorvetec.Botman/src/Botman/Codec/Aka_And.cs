/*
 * Forwards two static string-to-string calls to a Java class through JNI, and gives a
 * parameterless constructor that creates the Java object behind a managed instance. Each static
 * call turns the managed string into a JNI local reference and passes it in a one-slot argument
 * buffer to the Java method found by name and signature. It converts the returned Java string back
 * and deletes the argument reference in finally. All members share the static _members table,
 * which resolves the Java class and caches method lookups.
 */
using Android.Runtime;
using Java.Interop;
using System;

// Metadata.xml XPath class reference: path="/api/package[@name='bXtPZg']/class[@name='DWwaFx']"
namespace Botman.Codec {
	[global::Android.Runtime.Register ("bXtPZg/DWwaFx", DoNotGenerateAcw=true)]
	public class Base64Codec : global::Java.Lang.Object {
		/// <summary>
		/// Same handle as ThresholdClass: the JNI class reference held by the shared peer table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over that reference.
		/// </summary>
		protected Base64Codec (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// typeof ties the JNI class name to this managed type so Java instances map back to it;
		/// being static, one lookup cache serves every member.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("bXtPZg/DWwaFx", typeof (Base64Codec));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='bXtPZg']/class[@name='DWwaFx']/constructor[@name='DWwaFx' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Base64Codec () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already bound, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The order is required: the handle must be bound by SetHandle, taking over the
				// local reference, before FinishCreateInstance completes construction on this.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bXtPZg']/class[@name='DWwaFx']/method[@name='decodeBase64' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("decodeBase64", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? DecodeBase64 (string? p0)
		{
			// A null p0 yields a zero handle, so Java receives null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The key is method name plus exact JNI signature (one String in, String out); a
				// mismatch fails only when the call runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decodeBase64.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef lets GetString release the returned local reference after
				// copying its text.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bXtPZg']/class[@name='DWwaFx']/method[@name='encodeBase64' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("encodeBase64", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? EncodeBase64 (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("encodeBase64.(Ljava/lang/String;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the Java call throws, so the argument reference is always released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
