using System;
using Android.Runtime;
using Java.Interop;

namespace QVItQF {

	// Metadata.xml XPath class reference: path="/api/package[@name='QVItQF']/class[@name='WFwRj']"
	[global::Android.Runtime.Register ("QVItQF/WFwRj", DoNotGenerateAcw=true)]
	public partial class WFwRj : global::Java.Lang.Object {
		/// <summary>
		/// The JNI name here has no package prefix beyond QVItQF, and it must match the Java class
		/// name exactly for lookup to succeed.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("QVItQF/WFwRj", typeof (WFwRj));

		/// <summary>
		/// Class handle shared by all instances, resolved through the peer members above.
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
			// Calls are resolved against this class handle, read from the shared peer members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so that subclasses can also wrap existing Java references. The transfer
		/// argument decides who owns the handle.
		/// </summary>
		protected WFwRj (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
