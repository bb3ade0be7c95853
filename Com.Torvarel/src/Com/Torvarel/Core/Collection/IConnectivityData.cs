using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Collection {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.collection']/interface[@name='ConnectivityData']"
	[Register ("com/torvarel/core/collection/ConnectivityData", "", "Com.Torvarel.Core.Collection.IConnectivityDataInvoker")]
	public partial interface IConnectivityData : global::Com.Torvarel.Core.ICollector, global::Com.Torvarel.Core.IModule {

		/// <summary>
		/// Each getter is matched to its Java method by name and signature. The third string names
		/// the handler method on the invoker type in Torvarel.Platform.Droid.
		/// </summary>
		string Carrier {
			[Register ("getCarrier", "()Ljava/lang/String;", "GetGetCarrierHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string CarrierIso {
			[Register ("getCarrierIso", "()Ljava/lang/String;", "GetGetCarrierIsoHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}

		/// <summary>
		/// The signature ()Ljava/lang/String; means the method takes no arguments and returns a
		/// Java String.
		/// </summary>
		string CarrierMcc {
			[Register ("getCarrierMcc", "()Ljava/lang/String;", "GetGetCarrierMccHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}

		string CarrierMnc {
			[Register ("getCarrierMnc", "()Ljava/lang/String;", "GetGetCarrierMncHandler:Com.Torvarel.Core.Collection.IConnectivityDataInvoker, Torvarel.Platform.Droid")] get;
		}
	}
}
