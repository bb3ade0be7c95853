/*
 * Maps the deep link, session, trace and event key names of the Java class CoreConstant to C#
 * constants. Managed access to its static INSTANCE object goes through a peer wrapper built on the
 * shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("CoreConstant", DoNotGenerateAcw=true)]
public sealed class CoreConstant : global::Java.Lang.Object
	{
	/// <summary>
	/// The member says prefix, but the value is the whole string "deep_link_param", with no
	/// trailing separator.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEEP_LINK_QUERY_PREFIX")]
	public const string DeepLinkQueryPrefix = (string) "deep_link_param";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEEP_LINK_URL")]
	public const string DeepLinkUrl = (string) "deep_link_url";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("KILL_VISITOR_SESSION")]
	public const string KillVisitorSession = (string) "kill_visitor_session";

	/// <summary>
	/// The value "event" is also the value of DispatchType.Event, so comparing a string alone
	/// cannot tell which of the two constants produced it.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("KILL_VISITOR_SESSION_EVENT_KEY")]
	public const string KillVisitorSessionEventKey = (string) "event";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("LEAVE_TRACE_QUERY_PARAM")]
	public const string LeaveTraceQueryParam = (string) "leave_trace";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("LIBRARY_VERSION")]
	public const string LibraryVersion = (string) "library_version";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("REQUEST_UUID")]
	public const string RequestUuid = (string) "request_uuid";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_EVENT")]
	public const string TorvarelEvent = (string) "torvarel_event";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TORVAREL_EVENT_TYPE")]
	public const string TorvarelEventType = (string) "torvarel_event_type";

	/// <summary>
	/// TraceId uses "cp.trace_id", which has a dot and a different prefix from TraceIdQueryParam's
	/// "torvarel_trace_id". They are separate keys and not interchangeable.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TRACE_ID")]
	public const string TraceId = (string) "cp.trace_id";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("TRACE_ID_QUERY_PARAM")]
	public const string TraceIdQueryParam = (string) "torvarel_trace_id";
	/// <summary>
	/// Reads the INSTANCE static field through _members.StaticFields on every access. The field is
	/// found by name plus JNI type signature, so both parts of "INSTANCE.LCoreConstant;" must match
	/// the Java declaration.
	/// </summary>
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::CoreConstant Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::CoreConstant> (_members.StaticFields.GetObjectValue ("INSTANCE.LCoreConstant;").Handle, JniHandleOwnership.TransferLocalRef);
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
	
	static readonly JniPeerMembers _members = new XAPeerMembers ("CoreConstant", typeof (global::CoreConstant));

	/// <summary>
	/// The class is sealed and has only this internal constructor, which takes a JNI handle and an
	/// ownership mode. Managed code therefore cannot create a fresh CoreConstant and gets one only
	/// by wrapping an existing Java object, as Instance does.
	/// </summary>
	internal CoreConstant (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
