using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Visitorservice {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.visitorservice']/class[@name='VisitorProfile']"
	[global::Android.Runtime.Register ("com/torvarel/visitorservice/VisitorProfile", DoNotGenerateAcw=true)]
	public sealed partial class VisitorProfile : global::Java.Lang.Object {
		/// <summary>
		/// Binds this wrapper to the Java class named in the Register attribute, so both strings
		/// must stay equal.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/visitorservice/VisitorProfile", typeof (VisitorProfile));

		/// <summary>
		/// Hides the base class_ref. It is read through the members table on each call, not kept in
		/// a field.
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
		/// Internal, so only code in this assembly wraps a handle as this type. Transfer says who
		/// owns the handle afterwards.
		/// </summary>
		internal VisitorProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
