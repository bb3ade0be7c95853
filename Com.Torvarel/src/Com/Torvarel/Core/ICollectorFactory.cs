using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='CollectorFactory']"
	[Register ("com/torvarel/core/CollectorFactory", "", "Com.Torvarel.Core.ICollectorFactoryInvoker")]
	public partial interface ICollectorFactory : IJavaObject, IJavaPeerable {
	}
}
