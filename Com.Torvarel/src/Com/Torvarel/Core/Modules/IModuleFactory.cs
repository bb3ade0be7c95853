using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Modules {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.modules']/interface[@name='ModuleFactory']"
	[Register ("com/torvarel/core/modules/ModuleFactory", "", "Com.Torvarel.Core.Modules.IModuleFactoryInvoker")]
	public partial interface IModuleFactory : IJavaObject, IJavaPeerable {
	}
}
