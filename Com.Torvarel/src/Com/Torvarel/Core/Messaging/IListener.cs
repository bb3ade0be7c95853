using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Messaging {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.messaging']/interface[@name='Listener']"
	[Register ("com/torvarel/core/messaging/Listener", "", "Com.Torvarel.Core.Messaging.IListenerInvoker")]
	public partial interface IListener : IJavaObject, IJavaPeerable {
	}
}
