using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core']/class[@name='Collectors']"
	[global::Android.Runtime.Register ("com/torvarel/core/Collectors", DoNotGenerateAcw=true)]
	public sealed partial class Collectors : global::Java.Lang.Object {
		/// <summary>
		/// Binds this sealed wrapper to com/torvarel/core/Collectors. The string must match the
		/// Java class name exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/Collectors", typeof (Collectors));

		/// <summary>
		/// Class handle shared by all instances, resolved once through the peer members.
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
		/// The constructor is internal, so code outside this assembly can only get instances
		/// through values returned from Java.
		/// </summary>
		internal Collectors (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
