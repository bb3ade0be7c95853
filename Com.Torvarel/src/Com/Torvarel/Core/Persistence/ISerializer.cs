using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='Serializer']"
	[Register ("com/torvarel/core/persistence/Serializer", "", "Com.Torvarel.Core.Persistence.ISerializerInvoker")]
	public partial interface ISerializer : IJavaObject, IJavaPeerable {
	}
}
