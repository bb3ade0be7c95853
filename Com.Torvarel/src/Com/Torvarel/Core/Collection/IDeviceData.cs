using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Collection {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.collection']/interface[@name='DeviceData']"
	[Register ("com/torvarel/core/collection/DeviceData", "", "Com.Torvarel.Core.Collection.IDeviceDataInvoker")]
	public partial interface IDeviceData : IJavaObject, IJavaPeerable {

		/// <summary>
		/// String getters hand back whatever the Java getter returns. The type does not say whether
		/// the value can be null.
		/// </summary>
		string Device {
			[Register ("getDevice", "()Ljava/lang/String;", "GetGetDeviceHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceArchitecture {
			[Register ("getDeviceArchitecture", "()Ljava/lang/String;", "GetGetDeviceArchitectureHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// ()J is a Java long, carried as a 64-bit C# long. Units are whatever the Java side
		/// reports.
		/// </summary>
		long DeviceAvailableExternalStorage {
			[Register ("getDeviceAvailableExternalStorage", "()J", "GetGetDeviceAvailableExternalStorageHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// Same long signature as the external storage figure, so both have the same 64-bit range.
		/// </summary>
		long DeviceAvailableSystemStorage {
			[Register ("getDeviceAvailableSystemStorage", "()J", "GetGetDeviceAvailableSystemStorageHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		int DeviceBatteryPercent {
			[Register ("getDeviceBatteryPercent", "()I", "GetGetDeviceBatteryPercentHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceCpuType {
			[Register ("getDeviceCpuType", "()Ljava/lang/String;", "GetGetDeviceCpuTypeHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// ()Z is a Java boolean, carried as a C# bool.
		/// </summary>
		bool DeviceIsCharging {
			[Register ("getDeviceIsCharging", "()Z", "GetGetDeviceIsChargingHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceLanguage {
			[Register ("getDeviceLanguage", "()Ljava/lang/String;", "GetGetDeviceLanguageHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// The logical and physical resolution are separate getters, each returning a string whose
		/// format is set by Java.
		/// </summary>
		string DeviceLogicalResolution {
			[Register ("getDeviceLogicalResolution", "()Ljava/lang/String;", "GetGetDeviceLogicalResolutionHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceManufacturer {
			[Register ("getDeviceManufacturer", "()Ljava/lang/String;", "GetGetDeviceManufacturerHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceModel {
			[Register ("getDeviceModel", "()Ljava/lang/String;", "GetGetDeviceModelHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceOrientation {
			[Register ("getDeviceOrientation", "()Ljava/lang/String;", "GetGetDeviceOrientationHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceOrigin {
			[Register ("getDeviceOrigin", "()Ljava/lang/String;", "GetGetDeviceOriginHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceOsBuild {
			[Register ("getDeviceOsBuild", "()Ljava/lang/String;", "GetGetDeviceOsBuildHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceOsName {
			[Register ("getDeviceOsName", "()Ljava/lang/String;", "GetGetDeviceOsNameHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceOsVersion {
			[Register ("getDeviceOsVersion", "()Ljava/lang/String;", "GetGetDeviceOsVersionHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DevicePlatform {
			[Register ("getDevicePlatform", "()Ljava/lang/String;", "GetGetDevicePlatformHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceResolution {
			[Register ("getDeviceResolution", "()Ljava/lang/String;", "GetGetDeviceResolutionHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string DeviceRuntime {
			[Register ("getDeviceRuntime", "()Ljava/lang/String;", "GetGetDeviceRuntimeHandler:Com.Torvarel.Core.Collection.IDeviceDataInvoker, Torvarel.Platform.Droid")] get;
		}
	}
}
