/*
 * Holds the five timestamp key names of the Java class TimeCollectorConstants as C# constants and
 * wraps that class's static INSTANCE object as a managed peer. Every JNI lookup uses the shared
 * _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("TimeCollectorConstants", DoNotGenerateAcw=true)]
public sealed class TimeCollectorConstants : global::Java.Lang.Object
	{
	/// <summary>
	/// Every key in this class starts with "timestamp", and "timestamp" is itself one of the keys,
	/// so a prefix test for it also matches the other four.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TIMESTAMP")]
	public const string Timestamp = (string) "timestamp";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TIMESTAMP_LOCAL")]
	public const string TimestampLocal = (string) "timestamp_local";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TIMESTAMP_OFFSET")]
	public const string TimestampOffset = (string) "timestamp_offset";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TIMESTAMP_UNIX")]
	public const string TimestampUnix = (string) "timestamp_unix";

	/// <summary>
	/// Differs from TimestampUnix only by the "_milliseconds" suffix; the two are separate keys.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TIMESTAMP_UNIX_MILLISECONDS")]
	public const string TimestampUnixMilliseconds = (string) "timestamp_unix_milliseconds";
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::TimeCollectorConstants Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::TimeCollectorConstants> (_members.StaticFields.GetObjectValue ("INSTANCE.LTimeCollectorConstants;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// Returns the JNI class handle from _members. The new modifier hides the inherited member of
	/// the same name rather than overriding it.
	/// </summary>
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
	
	/// <summary>
	/// Pairs the Java class name "TimeCollectorConstants" with this managed type. The name has no
	/// package, which matches the "LTimeCollectorConstants;" signature that Instance uses.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("TimeCollectorConstants", typeof (global::TimeCollectorConstants));

	internal TimeCollectorConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
