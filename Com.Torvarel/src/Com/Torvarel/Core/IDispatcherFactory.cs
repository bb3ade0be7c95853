using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='DispatcherFactory']"
	[Register ("com/torvarel/core/DispatcherFactory", "", "Com.Torvarel.Core.IDispatcherFactoryInvoker")]
	public partial interface IDispatcherFactory : IJavaObject, IJavaPeerable {
	}
}
