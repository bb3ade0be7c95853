using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Events {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.events']/interface[@name='EventTrigger']"
	[Register ("com/torvarel/core/events/EventTrigger", "", "Com.Torvarel.Core.Events.IEventTriggerInvoker")]
	public partial interface IEventTrigger : IJavaObject, IJavaPeerable {
	}
}
