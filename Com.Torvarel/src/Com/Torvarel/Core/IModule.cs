using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Module']"
	[Register ("com/torvarel/core/Module", "", "Com.Torvarel.Core.IModuleInvoker")]
	public partial interface IModule : IJavaObject, IJavaPeerable {

		bool Enabled {
			[Register ("getEnabled", "()Z", "GetGetEnabledHandler:Com.Torvarel.Core.IModuleInvoker, Torvarel.Platform.Droid")] get;
			[Register ("setEnabled", "(Z)V", "GetSetEnabled_ZHandler:Com.Torvarel.Core.IModuleInvoker, Torvarel.Platform.Droid")] set;
		}

		string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Torvarel.Core.IModuleInvoker, Torvarel.Platform.Droid")] get;
		}
	}
}
