using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Elbelio.Cyfsecurity {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.elbelio.cyfsecurity']/class[@name='SDKInitFailure']"
	[global::Android.Runtime.Register ("com/elbelio/cyfsecurity/SDKInitFailure", DoNotGenerateAcw=true)]
	public sealed partial class SDKInitFailure : global::Java.Lang.Enum {
		/// <summary>
		/// Ties this wrapper to the Java enum by its JNI class name. The string must match the Java
		/// class exactly, or the class lookup fails at runtime.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/elbelio/cyfsecurity/SDKInitFailure", typeof (SDKInitFailure));

		/// <summary>
		/// Handle of the Java class, shared by every instance. It hides the base member of the same
		/// name.
		/// </summary>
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
		/// Used by the runtime to wrap an existing Java enum constant. The transfer argument says
		/// whether this wrapper takes over the reference it is given.
		/// </summary>
		internal SDKInitFailure (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
