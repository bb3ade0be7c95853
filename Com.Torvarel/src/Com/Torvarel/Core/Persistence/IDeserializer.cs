using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='Deserializer']"
	[Register ("com/torvarel/core/persistence/Deserializer", "", "Com.Torvarel.Core.Persistence.IDeserializerInvoker")]
	public partial interface IDeserializer : IJavaObject, IJavaPeerable {
	}
}
