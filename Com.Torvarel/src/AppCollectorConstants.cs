/*
 * Exposes the key names of the Java class AppCollectorConstants to managed code as C# constants,
 * and wraps that class's static INSTANCE object as a managed peer. Every member except the
 * constants works through the static _members table, which pairs the Java class name with this
 * managed type. Instance reads through that table and wraps the result as an object of this class.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("AppCollectorConstants", DoNotGenerateAcw=true)]
public sealed class AppCollectorConstants : global::Java.Lang.Object
	{
	/// <summary>
	/// Being const, each value is copied into calling assemblies at build time, so a changed value
	/// reaches a caller only after that caller is rebuilt. The Register attribute carries the
	/// matching Java field name.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("APP_BUILD")]
	public const string AppBuild = (string) "app_build";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("APP_MEMORY_USAGE")]
	public const string AppMemoryUsage = (string) "app_memory_usage";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("APP_NAME")]
	public const string AppName = (string) "app_name";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("APP_RDNS")]
	public const string AppRdns = (string) "app_rdns";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("APP_UUID")]
	public const string AppUuid = (string) "app_uuid";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("APP_VERSION")]
	public const string AppVersion = (string) "app_version";
	/// <summary>
	/// Each get reads the Java static field INSTANCE, whose JNI signature "LAppCollectorConstants;"
	/// names a class with no package. It hands the returned local reference to the wrapper with
	/// TransferLocalRef, so the caller holds no JNI reference to release.
	/// </summary>
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::AppCollectorConstants Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::AppCollectorConstants> (_members.StaticFields.GetObjectValue ("INSTANCE.LAppCollectorConstants;").Handle, JniHandleOwnership.TransferLocalRef);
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
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
	
	static readonly JniPeerMembers _members = new XAPeerMembers ("AppCollectorConstants", typeof (global::AppCollectorConstants));

	internal AppCollectorConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
