using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Messaging {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.messaging']/interface[@name='ExternalListener']"
	[Register ("com/torvarel/core/messaging/ExternalListener", "", "Com.Torvarel.Core.Messaging.IExternalListenerInvoker")]
	public partial interface IExternalListener : IJavaObject, IJavaPeerable {
	}
}
