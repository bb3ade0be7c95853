using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core']/class[@name='Environment']"
	[global::Android.Runtime.Register ("com/torvarel/core/Environment", DoNotGenerateAcw=true)]
	public sealed partial class Environment : global::Java.Lang.Enum {
		/// <summary>
		/// Binds this enum wrapper to com/torvarel/core/Environment. Each instance stands for a
		/// Java enum constant.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Environment", typeof (Environment));

		/// <summary>
		/// Class handle shared by all constants.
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
		/// Internal, so wrappers for the constants are created only from Java references inside
		/// this assembly.
		/// </summary>
		internal Environment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
