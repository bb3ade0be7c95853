/*
 * Gathers the device, OS, storage and display key names of the Java class DeviceCollectorConstants
 * as C# constants and wraps its static INSTANCE object for managed callers. The constants need no
 * Java call, because their values are compiled into callers. Only Instance and the peer properties
 * reach into Java, through the _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

[global::System.Obsolete ("This class is obsoleted in this android platform")]
[global::Android.Runtime.Register ("DeviceCollectorConstants", DoNotGenerateAcw=true)]
public sealed class DeviceCollectorConstants : global::Java.Lang.Object
	{
	/// <summary>
	/// The bare value "device" is also the start of most other keys in this class, such as
	/// "device_model".
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE")]
	public const string Device = (string) "device";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_ARCHITECTURE")]
	public const string DeviceArchitecture = (string) "device_architecture";

	/// <summary>
	/// The storage keys say "free" where the member names say Available.
	/// DeviceAvailableExternalStorage is "device_free_external_storage", and
	/// DeviceAvailableSystemStorage is "device_free_system_storage".
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_AVAILABLE_EXTERNAL_STORAGE")]
	public const string DeviceAvailableExternalStorage = (string) "device_free_external_storage";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_AVAILABLE_SYSTEM_STORAGE")]
	public const string DeviceAvailableSystemStorage = (string) "device_free_system_storage";

	/// <summary>
	/// The key is "device_cputype", with no underscore between cpu and type.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_CPU_TYPE")]
	public const string DeviceCpuType = (string) "device_cputype";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_LANGUAGE")]
	public const string DeviceLanguage = (string) "device_language";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_LOGICAL_RESOLUTION")]
	public const string DeviceLogicalResolution = (string) "device_logical_resolution";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_MANUFACTURER")]
	public const string DeviceManufacturer = (string) "device_manufacturer";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_MODEL")]
	public const string DeviceModel = (string) "device_model";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_ORIENTATION")]
	public const string DeviceOrientation = (string) "device_orientation";

	/// <summary>
	/// Three keys here drop the "device_" prefix: DeviceOrigin is "origin", DeviceOsName is
	/// "os_name" and DevicePlatform is "platform". DeviceOsBuild and DeviceOsVersion keep the
	/// prefix.
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_ORIGIN")]
	public const string DeviceOrigin = (string) "origin";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_OS_BUILD")]
	public const string DeviceOsBuild = (string) "device_os_build";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_OS_NAME")]
	public const string DeviceOsName = (string) "os_name";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_OS_VERSION")]
	public const string DeviceOsVersion = (string) "device_os_version";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_PLATFORM")]
	public const string DevicePlatform = (string) "platform";

	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_RESOLUTION")]
	public const string DeviceResolution = (string) "device_resolution";

	/// <summary>
	/// The value inserts "android" into the key: "device_android_runtime".
	/// </summary>
	[global::System.Obsolete ("deprecated")]
	[global::Android.Runtime.Register ("DEVICE_RUNTIME")]
	public const string DeviceRuntime = (string) "device_android_runtime";
	[global::Android.Runtime.Register ("INSTANCE")]
	public static global::DeviceCollectorConstants Instance {
		get {
			return global::Java.Lang.Object.GetObject<global::DeviceCollectorConstants> (_members.StaticFields.GetObjectValue ("INSTANCE.LDeviceCollectorConstants;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}
	/// <summary>
	/// Returns the shared static _members rather than a table per object, so every
	/// DeviceCollectorConstants wrapper uses the same JNI class and field lookups.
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
	/// <summary>
	/// Reports the managed type registered in _members, which is typeof(DeviceCollectorConstants),
	/// to the Java.Lang.Object base.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
	
	static readonly JniPeerMembers _members = new XAPeerMembers ("DeviceCollectorConstants", typeof (global::DeviceCollectorConstants));

	/// <summary>
	/// This is the only constructor. It passes the JNI handle and ownership mode unchanged to
	/// Java.Lang.Object and adds no state of its own.
	/// </summary>
	internal DeviceCollectorConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
}
