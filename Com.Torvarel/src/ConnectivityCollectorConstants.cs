/*
 * Publishes the carrier and connection key names of the Java class ConnectivityCollectorConstants
 * as C# constants and wraps that class's static INSTANCE object as a managed peer. The class name
 * in _members, the INSTANCE field signature and the Register attribute must all name the same Java
 * class. DoNotGenerateAcw tells the Android build not to create a Java class for this type, so an
 * existing one is bound instead.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("ConnectivityCollectorConstants", DoNotGenerateAcw=true)]
public sealed class ConnectivityCollectorConstants : global::Java.Lang.Object
	{
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("CARRIER")]
	public const string Carrier = (string) "carrier";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("CARRIER_ISO")]
	public const string CarrierIso = (string) "carrier_iso";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("CARRIER_MCC")]
	public const string CarrierMcc = (string) "carrier_mcc";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("CARRIER_MNC")]
	public const string CarrierMnc = (string) "carrier_mnc";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("CONNECTION_TYPE")]
	public const string ConnectionType = (string) "connection_type";

	/// <summary>
	/// Match on the value, not the member name: IsConnected maps to "device_connected", not to an
	/// "is_connected" key.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("IS_CONNECTED")]
	public const string IsConnected = (string) "device_connected";
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::ConnectivityCollectorConstants Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::ConnectivityCollectorConstants> (_members.StaticFields.GetObjectValue ("INSTANCE.LConnectivityCollectorConstants;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// Hides the base member of the same name with new and returns the JNI class handle held by
	/// _members, which is the same handle ThresholdClass reports.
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
	/// Initialized once, before the type's static members are first used. Every property below
	/// reads it, so a wrong Java class name here breaks all of them at once.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ConnectivityCollectorConstants", typeof (global::ConnectivityCollectorConstants));

	internal ConnectivityCollectorConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
