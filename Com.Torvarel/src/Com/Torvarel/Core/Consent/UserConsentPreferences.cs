using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Consent {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.torvarel.core.consent']/class[@name='UserConsentPreferences']"
	[global::Android.Runtime.Register ("com/torvarel/core/consent/UserConsentPreferences", DoNotGenerateAcw=true)]
	public sealed partial class UserConsentPreferences : global::Java.Lang.Object {
		/// <summary>
		/// Binds this sealed wrapper to com/torvarel/core/consent/UserConsentPreferences. The name
		/// must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/consent/UserConsentPreferences", typeof (UserConsentPreferences));

		/// <summary>
		/// Class handle shared by all instances, taken from the peer members.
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
		/// Internal, so instances outside this assembly come from Java, for example through the
		/// consent policy getter.
		/// </summary>
		internal UserConsentPreferences (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
