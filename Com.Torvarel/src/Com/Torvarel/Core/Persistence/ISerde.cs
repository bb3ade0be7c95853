/*
 * Declares a Java-bound interface with two read-only properties, one returning a deserializer and
 * one returning a serializer. Each property maps to a Java getter whose callback handler lives in
 * ISerdeInvoker.
 */
using Android.Runtime;

namespace Com.Torvarel.Core.Persistence {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='Serde']"
	[Register ("com/torvarel/core/persistence/Serde", DoNotGenerateAcw=true)]
	public partial interface ISerde : IJavaObject {

		global::Com.Torvarel.Core.Persistence.IDeserializer? Deserializer {
			[Register ("getDeserializer", "()Lcom/torvarel/core/persistence/Deserializer;", "GetGetDeserializerHandler:Com.Torvarel.Core.Persistence.ISerdeInvoker, Torvarel.Platform.Droid")] get;
		}

		global::Com.Torvarel.Core.Persistence.ISerializer? Serializer {
			[Register ("getSerializer", "()Lcom/torvarel/core/persistence/Serializer;", "GetGetSerializerHandler:Com.Torvarel.Core.Persistence.ISerdeInvoker, Torvarel.Platform.Droid")] get;
		}
	}
}
