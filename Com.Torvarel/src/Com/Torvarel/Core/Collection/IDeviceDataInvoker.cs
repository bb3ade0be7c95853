/*
 * Lets managed code use a Java object that implements the DeviceData interface as an IDeviceData.
 * The constructor checks that the handle is an instance of that interface, then keeps a global
 * reference to the object's own runtime class. Each property getter looks up its Java getter's
 * method ID against that class on first use, caches it in a per-instance field and calls it
 * through JNI, turning Java strings into managed strings. A second set of static handler and n_
 * methods works in the opposite direction: each handler builds one shared delegate around an n_
 * method, and that method finds the managed IDeviceData for a Java handle and returns the
 * property's value, with strings copied into new Java strings. Dispose releases the class
 * reference, so the getters must not be used after it.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Torvarel.Core.Collection {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.collection']/interface[@name='DeviceData']"
	[Register ("com/torvarel/core/collection/DeviceData", DoNotGenerateAcw=true)]
	internal class IDeviceDataInvoker : global::Java.Lang.Object, global::Com.Torvarel.Core.Collection.IDeviceData {

		/// <summary>
		/// Binds the JNI name of the Java interface to this type; java_class_ref and JniPeerMembers
		/// both read from it, so the name string must match the Java interface exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/torvarel/core/collection/DeviceData", typeof (IDeviceDataInvoker));

		/// <summary>
		/// Handle of the interface class, not of the wrapped object's class; only Validate uses it,
		/// for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning the shared _members makes the base class resolve its members against the
		/// DeviceData interface registration rather than a generic object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Supplies the wrapped object's runtime class held in class_ref, which is IntPtr.Zero once
		/// Dispose has run.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type registered in _members, which is IDeviceDataInvoker itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object. The constructor
		/// creates it and Dispose deletes it, and every id_ method ID below is looked up against
		/// this class rather than against the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed IDeviceData for a Java handle; the transfer value tells whether the
		/// caller's reference is taken over or left to the caller, and the nullable return type
		/// allows no object.
		/// </summary>
		public static global::Com.Torvarel.Core.Collection.IDeviceData? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (handle, transfer);
		}

		/// <summary>
		/// Runs as an argument to the base constructor, so a handle of the wrong type is rejected
		/// before any wrapper state exists. For example, a handle to an object that does not
		/// implement the interface throws InvalidCastException, and the message names the handle's
		/// actual class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.torvarel.core.collection.DeviceData'.");
			return handle;
		}

		/// <summary>
		/// Deletes the class reference before the base dispose runs. The zero check together with
		/// the reset means a second Dispose call skips the delete rather than freeing the same
		/// global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate has already passed by the time this body runs, so Handle refers to a DeviceData
		/// implementation.
		/// </summary>
		public IDeviceDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame;
			// the next line makes a global copy that outlives it, and the one after frees the
			// local one so repeated construction does not fill the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Shared delegate for n_GetDevice, null until GetGetDeviceHandler first runs; every other
		/// cb_ field below follows the same pattern for its own getter.
		/// </summary>
		static Delegate cb_getDevice;
		/// <summary>
		/// Per-instance cache of the Java method ID, where IntPtr.Zero means not yet looked up;
		/// each id_ field below is used the same way.
		/// </summary>
		IntPtr id_getDevice;
		public unsafe string Device {
			get {
				// The lookup happens only on the first read. The descriptor "()Ljava/lang/String;"
				// means no arguments and a String result, and it must match the Java method
				// exactly or the lookup fails.
				if (id_getDevice == IntPtr.Zero)
					id_getDevice = JNIEnv.GetMethodID (class_ref, "getDevice", "()Ljava/lang/String;");
				try {
					// TransferLocalRef hands the local reference returned by CallObjectMethod to
					// GetString, which takes ownership of it while copying the text. The ! has no
					// effect at run time and does not guard against a null Java result.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDevice), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceArchitecture;
		IntPtr id_getDeviceArchitecture;
		/// <summary>
		/// Same lookup-then-call sequence as Device; only the Java method name differs.
		/// </summary>
		public unsafe string DeviceArchitecture {
			get {
				if (id_getDeviceArchitecture == IntPtr.Zero)
					id_getDeviceArchitecture = JNIEnv.GetMethodID (class_ref, "getDeviceArchitecture", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceArchitecture), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceAvailableExternalStorage;
		IntPtr id_getDeviceAvailableExternalStorage;
		/// <summary>
		/// The descriptor "()J" returns a Java long, which maps directly to a C# long, so no
		/// conversion is done and no reference has to be released.
		/// </summary>
		public unsafe long DeviceAvailableExternalStorage {
			get {
				if (id_getDeviceAvailableExternalStorage == IntPtr.Zero)
					id_getDeviceAvailableExternalStorage = JNIEnv.GetMethodID (class_ref, "getDeviceAvailableExternalStorage", "()J");
				try {
					return JNIEnv.CallLongMethod  (Handle, id_getDeviceAvailableExternalStorage);
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceAvailableSystemStorage;
		IntPtr id_getDeviceAvailableSystemStorage;
		/// <summary>
		/// Same primitive path as DeviceAvailableExternalStorage, through a separate cached method
		/// ID.
		/// </summary>
		public unsafe long DeviceAvailableSystemStorage {
			get {
				if (id_getDeviceAvailableSystemStorage == IntPtr.Zero)
					id_getDeviceAvailableSystemStorage = JNIEnv.GetMethodID (class_ref, "getDeviceAvailableSystemStorage", "()J");
				try {
					return JNIEnv.CallLongMethod  (Handle, id_getDeviceAvailableSystemStorage);
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceBatteryPercent;
		IntPtr id_getDeviceBatteryPercent;
		/// <summary>
		/// The descriptor "()I" returns a 32-bit Java int, and the value is passed through as is,
		/// with no range check.
		/// </summary>
		public unsafe int DeviceBatteryPercent {
			get {
				if (id_getDeviceBatteryPercent == IntPtr.Zero)
					id_getDeviceBatteryPercent = JNIEnv.GetMethodID (class_ref, "getDeviceBatteryPercent", "()I");
				try {
					return JNIEnv.CallIntMethod (Handle, id_getDeviceBatteryPercent);
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceCpuType;
		IntPtr id_getDeviceCpuType;
		/// <summary>
		/// A string getter like Device; the result is a managed copy, so later changes on the Java
		/// side do not alter it.
		/// </summary>
		public unsafe string DeviceCpuType {
			get {
				if (id_getDeviceCpuType == IntPtr.Zero)
					id_getDeviceCpuType = JNIEnv.GetMethodID (class_ref, "getDeviceCpuType", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceCpuType), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceIsCharging;
		IntPtr id_getDeviceIsCharging;
		/// <summary>
		/// The descriptor "()Z" returns a Java boolean, which CallBooleanMethod hands back as a C#
		/// bool.
		/// </summary>
		public unsafe bool DeviceIsCharging {
			get {
				if (id_getDeviceIsCharging == IntPtr.Zero)
					id_getDeviceIsCharging = JNIEnv.GetMethodID (class_ref, "getDeviceIsCharging", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_getDeviceIsCharging);
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceLanguage;
		IntPtr id_getDeviceLanguage;
		/// <summary>
		/// Each read makes a new JNI call. Only the method ID is cached, not the value, so repeated
		/// reads can return different strings.
		/// </summary>
		public unsafe string DeviceLanguage {
			get {
				if (id_getDeviceLanguage == IntPtr.Zero)
					id_getDeviceLanguage = JNIEnv.GetMethodID (class_ref, "getDeviceLanguage", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceLanguage), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceLogicalResolution;
		IntPtr id_getDeviceLogicalResolution;
		/// <summary>
		/// Same pattern as Device, keyed by the getDeviceLogicalResolution method name.
		/// </summary>
		public unsafe string DeviceLogicalResolution {
			get {
				if (id_getDeviceLogicalResolution == IntPtr.Zero)
					id_getDeviceLogicalResolution = JNIEnv.GetMethodID (class_ref, "getDeviceLogicalResolution", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceLogicalResolution), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceManufacturer;
		IntPtr id_getDeviceManufacturer;
		public unsafe string DeviceManufacturer {
			get {
				if (id_getDeviceManufacturer == IntPtr.Zero)
					id_getDeviceManufacturer = JNIEnv.GetMethodID (class_ref, "getDeviceManufacturer", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceManufacturer), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceModel;
		IntPtr id_getDeviceModel;
		/// <summary>
		/// Like every getter here, this reads Handle, so it must not be called after the object has
		/// been disposed.
		/// </summary>
		public unsafe string DeviceModel {
			get {
				if (id_getDeviceModel == IntPtr.Zero)
					id_getDeviceModel = JNIEnv.GetMethodID (class_ref, "getDeviceModel", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceModel), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceOrientation;
		IntPtr id_getDeviceOrientation;
		public unsafe string DeviceOrientation {
			get {
				if (id_getDeviceOrientation == IntPtr.Zero)
					id_getDeviceOrientation = JNIEnv.GetMethodID (class_ref, "getDeviceOrientation", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOrientation), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceOrigin;
		IntPtr id_getDeviceOrigin;
		/// <summary>
		/// Same lazy lookup and string copy as the other string getters, keyed by getDeviceOrigin.
		/// </summary>
		public unsafe string DeviceOrigin {
			get {
				if (id_getDeviceOrigin == IntPtr.Zero)
					id_getDeviceOrigin = JNIEnv.GetMethodID (class_ref, "getDeviceOrigin", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOrigin), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceOsBuild;
		IntPtr id_getDeviceOsBuild;
		public unsafe string DeviceOsBuild {
			get {
				if (id_getDeviceOsBuild == IntPtr.Zero)
					id_getDeviceOsBuild = JNIEnv.GetMethodID (class_ref, "getDeviceOsBuild", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOsBuild), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceOsName;
		IntPtr id_getDeviceOsName;
		/// <summary>
		/// Same pattern as Device, keyed by getDeviceOsName.
		/// </summary>
		public unsafe string DeviceOsName {
			get {
				if (id_getDeviceOsName == IntPtr.Zero)
					id_getDeviceOsName = JNIEnv.GetMethodID (class_ref, "getDeviceOsName", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOsName), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceOsVersion;
		IntPtr id_getDeviceOsVersion;
		public unsafe string DeviceOsVersion {
			get {
				if (id_getDeviceOsVersion == IntPtr.Zero)
					id_getDeviceOsVersion = JNIEnv.GetMethodID (class_ref, "getDeviceOsVersion", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceOsVersion), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDevicePlatform;
		IntPtr id_getDevicePlatform;
		/// <summary>
		/// Same pattern as Device, keyed by getDevicePlatform.
		/// </summary>
		public unsafe string DevicePlatform {
			get {
				if (id_getDevicePlatform == IntPtr.Zero)
					id_getDevicePlatform = JNIEnv.GetMethodID (class_ref, "getDevicePlatform", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDevicePlatform), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceResolution;
		IntPtr id_getDeviceResolution;
		/// <summary>
		/// Same pattern as Device, keyed by getDeviceResolution.
		/// </summary>
		public unsafe string DeviceResolution {
			get {
				if (id_getDeviceResolution == IntPtr.Zero)
					id_getDeviceResolution = JNIEnv.GetMethodID (class_ref, "getDeviceResolution", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceResolution), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceRuntime;
		IntPtr id_getDeviceRuntime;
		/// <summary>
		/// This is the last of the managed-to-Java getters; everything after it runs in the
		/// Java-to-managed direction.
		/// </summary>
		public unsafe string DeviceRuntime {
			get {
				if (id_getDeviceRuntime == IntPtr.Zero)
					id_getDeviceRuntime = JNIEnv.GetMethodID (class_ref, "getDeviceRuntime", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceRuntime), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Builds the delegate on the first call and returns the same instance afterwards. The
		/// check is unsynchronized, so simultaneous first calls may each create one, and the last
		/// write is the one kept. In _JniMarshal_PP_L, the final letter matches n_GetDevice's
		/// return: L for a reference passed as IntPtr.
		/// </summary>
		static Delegate GetGetDeviceHandler ()
		{
			if (cb_getDevice == null)
				cb_getDevice = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDevice));
			return cb_getDevice;
		}

		/// <summary>
		/// Same lazy creation as GetGetDeviceHandler, wrapping n_GetDeviceArchitecture.
		/// </summary>
		static Delegate GetGetDeviceArchitectureHandler ()
		{
			if (cb_getDeviceArchitecture == null)
				cb_getDeviceArchitecture = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceArchitecture));
			return cb_getDeviceArchitecture;
		}

		/// <summary>
		/// Uses _JniMarshal_PP_J because n_GetDeviceAvailableExternalStorage returns a long rather
		/// than a reference.
		/// </summary>
		static Delegate GetGetDeviceAvailableExternalStorageHandler ()
		{
			if (cb_getDeviceAvailableExternalStorage == null)
				cb_getDeviceAvailableExternalStorage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetDeviceAvailableExternalStorage));
			return cb_getDeviceAvailableExternalStorage;
		}

		/// <summary>
		/// Same long-returning delegate shape as the external storage handler.
		/// </summary>
		static Delegate GetGetDeviceAvailableSystemStorageHandler ()
		{
			if (cb_getDeviceAvailableSystemStorage == null)
				cb_getDeviceAvailableSystemStorage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetDeviceAvailableSystemStorage));
			return cb_getDeviceAvailableSystemStorage;
		}

		/// <summary>
		/// Uses _JniMarshal_PP_I to match the int returned by n_GetDeviceBatteryPercent.
		/// </summary>
		static Delegate GetGetDeviceBatteryPercentHandler ()
		{
			if (cb_getDeviceBatteryPercent == null)
				cb_getDeviceBatteryPercent = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDeviceBatteryPercent));
			return cb_getDeviceBatteryPercent;
		}

		static Delegate GetGetDeviceCpuTypeHandler ()
		{
			if (cb_getDeviceCpuType == null)
				cb_getDeviceCpuType = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceCpuType));
			return cb_getDeviceCpuType;
		}

		/// <summary>
		/// Uses _JniMarshal_PP_Z to match the bool returned by n_GetDeviceIsCharging.
		/// </summary>
		static Delegate GetGetDeviceIsChargingHandler ()
		{
			if (cb_getDeviceIsCharging == null)
				cb_getDeviceIsCharging = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetDeviceIsCharging));
			return cb_getDeviceIsCharging;
		}

		/// <summary>
		/// Same lazy creation as the other reference-returning handlers, wrapping
		/// n_GetDeviceLanguage.
		/// </summary>
		static Delegate GetGetDeviceLanguageHandler ()
		{
			if (cb_getDeviceLanguage == null)
				cb_getDeviceLanguage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceLanguage));
			return cb_getDeviceLanguage;
		}

		static Delegate GetGetDeviceLogicalResolutionHandler ()
		{
			if (cb_getDeviceLogicalResolution == null)
				cb_getDeviceLogicalResolution = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceLogicalResolution));
			return cb_getDeviceLogicalResolution;
		}

		static Delegate GetGetDeviceManufacturerHandler ()
		{
			if (cb_getDeviceManufacturer == null)
				cb_getDeviceManufacturer = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceManufacturer));
			return cb_getDeviceManufacturer;
		}

		static Delegate GetGetDeviceModelHandler ()
		{
			if (cb_getDeviceModel == null)
				cb_getDeviceModel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceModel));
			return cb_getDeviceModel;
		}

		/// <summary>
		/// Same lazy creation as the other reference-returning handlers, wrapping
		/// n_GetDeviceOrientation.
		/// </summary>
		static Delegate GetGetDeviceOrientationHandler ()
		{
			if (cb_getDeviceOrientation == null)
				cb_getDeviceOrientation = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceOrientation));
			return cb_getDeviceOrientation;
		}

		static Delegate GetGetDeviceOriginHandler ()
		{
			if (cb_getDeviceOrigin == null)
				cb_getDeviceOrigin = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceOrigin));
			return cb_getDeviceOrigin;
		}

		static Delegate GetGetDeviceOsBuildHandler ()
		{
			if (cb_getDeviceOsBuild == null)
				cb_getDeviceOsBuild = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceOsBuild));
			return cb_getDeviceOsBuild;
		}

		static Delegate GetGetDeviceOsNameHandler ()
		{
			if (cb_getDeviceOsName == null)
				cb_getDeviceOsName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceOsName));
			return cb_getDeviceOsName;
		}

		/// <summary>
		/// Same lazy creation as the other reference-returning handlers, wrapping
		/// n_GetDeviceOsVersion.
		/// </summary>
		static Delegate GetGetDeviceOsVersionHandler ()
		{
			if (cb_getDeviceOsVersion == null)
				cb_getDeviceOsVersion = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceOsVersion));
			return cb_getDeviceOsVersion;
		}

		static Delegate GetGetDevicePlatformHandler ()
		{
			if (cb_getDevicePlatform == null)
				cb_getDevicePlatform = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDevicePlatform));
			return cb_getDevicePlatform;
		}

		static Delegate GetGetDeviceResolutionHandler ()
		{
			if (cb_getDeviceResolution == null)
				cb_getDeviceResolution = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceResolution));
			return cb_getDeviceResolution;
		}

		/// <summary>
		/// This is the last handler, with the same lazy pattern, wrapping n_GetDeviceRuntime.
		/// </summary>
		static Delegate GetGetDeviceRuntimeHandler ()
		{
			if (cb_getDeviceRuntime == null)
				cb_getDeviceRuntime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDeviceRuntime));
			return cb_getDeviceRuntime;
		}

		/// <summary>
		/// Receives the JNI environment and the Java this-handle. DoNotTransfer is used because
		/// that handle belongs to the calling JNI frame, so the managed wrapper must not delete it.
		/// </summary>
		static IntPtr n_GetDevice (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString copies the managed string into a new Java string and returns its reference
			// to the Java caller.
			return JNIEnv.NewString (__this.Device);
		}

		/// <summary>
		/// Same lookup and string copy as n_GetDevice, reading DeviceArchitecture.
		/// </summary>
		static IntPtr n_GetDeviceArchitecture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceArchitecture);
		}

		/// <summary>
		/// A long goes back unchanged, so no Java object is created.
		/// </summary>
		static long n_GetDeviceAvailableExternalStorage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceAvailableExternalStorage;
		}

		/// <summary>
		/// Same as n_GetDeviceAvailableExternalStorage, reading DeviceAvailableSystemStorage.
		/// </summary>
		static long n_GetDeviceAvailableSystemStorage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceAvailableSystemStorage;
		}

		/// <summary>
		/// The int goes back unchanged, with no range check.
		/// </summary>
		static int n_GetDeviceBatteryPercent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceBatteryPercent;
		}

		static IntPtr n_GetDeviceCpuType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceCpuType);
		}

		/// <summary>
		/// The bool value goes back directly as the Java boolean result.
		/// </summary>
		static bool n_GetDeviceIsCharging (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceIsCharging;
		}

		/// <summary>
		/// Same lookup and string copy as n_GetDevice, reading DeviceLanguage.
		/// </summary>
		static IntPtr n_GetDeviceLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceLanguage);
		}

		static IntPtr n_GetDeviceLogicalResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceLogicalResolution);
		}

		static IntPtr n_GetDeviceManufacturer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceManufacturer);
		}

		/// <summary>
		/// The ! only silences the nullability warning, so if GetObject finds no object, the
		/// property access throws NullReferenceException.
		/// </summary>
		static IntPtr n_GetDeviceModel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceModel);
		}

		static IntPtr n_GetDeviceOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceOrientation);
		}

		static IntPtr n_GetDeviceOrigin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceOrigin);
		}

		/// <summary>
		/// Same lookup and string copy as n_GetDevice, reading DeviceOsBuild.
		/// </summary>
		static IntPtr n_GetDeviceOsBuild (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceOsBuild);
		}

		static IntPtr n_GetDeviceOsName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceOsName);
		}

		static IntPtr n_GetDeviceOsVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceOsVersion);
		}

		/// <summary>
		/// Same lookup and string copy as n_GetDevice, reading DevicePlatform.
		/// </summary>
		static IntPtr n_GetDevicePlatform (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DevicePlatform);
		}

		static IntPtr n_GetDeviceResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceResolution);
		}

		/// <summary>
		/// Same lookup and string copy as n_GetDevice, reading DeviceRuntime; each call makes a
		/// fresh Java string.
		/// </summary>
		static IntPtr n_GetDeviceRuntime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Torvarel.Core.Collection.IDeviceData __this = global::Java.Lang.Object.GetObject<global::Com.Torvarel.Core.Collection.IDeviceData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceRuntime);
		}
	}
}
