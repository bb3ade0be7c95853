/*
 * Names three dispatch kinds, "event", "remote_api" and "view", as C# constants tied by Register
 * to fields of the Java class DispatchType. It also wraps that class's static INSTANCE object for
 * managed use.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("DispatchType", DoNotGenerateAcw=true)]
public sealed class DispatchType : global::Java.Lang.Object
	{
	/// <summary>
	/// Equal to CoreConstant.KillVisitorSessionEventKey, which is also "event", so a plain string
	/// comparison treats the two as the same.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("EVENT")]
	public const string Event = (string) "event";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("REMOTE_API")]
	public const string RemoteApi = (string) "remote_api";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("VIEW")]
	public const string View = (string) "view";
	/// <summary>
	/// Wraps the INSTANCE static field read through JNI. TransferLocalRef gives the returned local
	/// reference to the wrapper instead of leaving the caller to free it.
	/// </summary>
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::DispatchType Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::DispatchType> (_members.StaticFields.GetObjectValue ("INSTANCE.LDispatchType;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}
	/// <summary>
	/// Hidden from the debugger and from editor completion. Returns the static _members, so runtime
	/// lookups for this class share one table.
	/// </summary>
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
	
	static readonly JniPeerMembers _members = new XAPeerMembers ("DispatchType", typeof (global::DispatchType));

	internal DispatchType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
