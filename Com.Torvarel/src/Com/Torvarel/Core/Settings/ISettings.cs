using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Settings {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.settings']/interface[@name='Settings']"
	[Register ("com/torvarel/core/settings/Settings", "", "Com.Torvarel.Core.Settings.ISettingsInvoker")]
	public partial interface ISettings : IJavaObject, IJavaPeerable {
	}
}
