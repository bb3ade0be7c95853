/*
 * Provides the account, environment, library, profile and visitor key names of the Java class
 * TorvarelCollectorConstants as C# constants, each value starting with "torvarel_". It also wraps
 * the class's static INSTANCE object through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("TorvarelCollectorConstants", DoNotGenerateAcw=true)]
public sealed class TorvarelCollectorConstants : global::Java.Lang.Object
	{
	/// <summary>
	/// The Register name is the Java field this constant corresponds to. The C# value is fixed at
	/// build time and is not read from that field.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_ACCOUNT")]
	public const string TorvarelAccount = (string) "torvarel_account";

	/// <summary>
	/// The member ends in "Id" but the stored key does not: the value is "torvarel_datasource".
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_DATASOURCE_ID")]
	public const string TorvarelDatasourceId = (string) "torvarel_datasource";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_ENVIRONMENT")]
	public const string TorvarelEnvironment = (string) "torvarel_environment";

	/// <summary>
	/// These library keys are distinct from CoreConstant.LibraryVersion, which has no "torvarel_"
	/// prefix.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_LIBRARY_NAME")]
	public const string TorvarelLibraryName = (string) "torvarel_library_name";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_LIBRARY_VERSION")]
	public const string TorvarelLibraryVersion = (string) "torvarel_library_version";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_PROFILE")]
	public const string TorvarelProfile = (string) "torvarel_profile";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_VISITOR_ID")]
	public const string TorvarelVisitorId = (string) "torvarel_visitor_id";
	/// <summary>
	/// Each access reads the INSTANCE field again through JNI and wraps the reference, so keeping
	/// the result avoids repeated JNI calls.
	/// </summary>
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::TorvarelCollectorConstants Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::TorvarelCollectorConstants> (_members.StaticFields.GetObjectValue ("INSTANCE.LTorvarelCollectorConstants;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}
	/// <summary>
	/// ThresholdClass and class_ref both return the same JNI class handle from _members.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}
	/// <summary>
	/// Gives the base class typeof(TorvarelCollectorConstants) through _members.ManagedPeerType.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
	
	static readonly JniPeerMembers _members = new XAPeerMembers ("TorvarelCollectorConstants", typeof (global::TorvarelCollectorConstants));

	/// <summary>
	/// The class is sealed and has only this internal constructor, so no code outside the assembly
	/// can create one. It forwards the handle and ownership mode to the base unchanged.
	/// </summary>
	internal TorvarelCollectorConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
