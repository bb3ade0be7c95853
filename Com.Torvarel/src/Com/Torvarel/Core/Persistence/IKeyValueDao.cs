using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']"
	[Register ("com/torvarel/core/persistence/KeyValueDao", "", "Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker")]
	[JavaTypeParameters (new string [] {"K", "T"})]
	public partial interface IKeyValueDao : IJavaObject, IJavaPeerable {

		// Java's K and T are erased here. Keys and items cross as Java.Lang.Object, and getAll
		// comes back as an untyped IDictionary, so callers cast the entries themselves. Each
		// Register names the Java method, its JNI signature, and a handler getter in
		// IKeyValueDaoInvoker. Java uses that handler when a managed class implements this
		// interface. The signature strings must match the Java declarations exactly, or the lookup
		// fails only at call time.
		global::System.Collections.IDictionary All {
			// The connector string names the handler method, the invoker type and the assembly.
			// Renaming any of them breaks registration, and nothing flags this at build time.
			[Register ("getAll", "()Ljava/util/Map;", "GetGetAllHandler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		void Clear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='contains' and count(parameter)=1]"
		[Register ("contains", "(Ljava/lang/Object;)Z", "GetContains_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		bool Contains (Java.Lang.Object key);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='count' and count(parameter)=0]"
		[Register ("count", "()I", "GetCountHandler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		int Count ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='delete' and count(parameter)=1]"
		[Register ("delete", "(Ljava/lang/Object;)V", "GetDelete_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		void Delete (Java.Lang.Object key);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='get' and count(parameter)=1]"
		[Register ("get", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetGet_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		Java.Lang.Object Get (Java.Lang.Object key);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='insert' and count(parameter)=1]"
		[Register ("insert", "(Ljava/lang/Object;)V", "GetInsert_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		void Insert (Java.Lang.Object item);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='keys' and count(parameter)=0]"
		[Register ("keys", "()Ljava/util/List;", "GetKeysHandler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		global::System.Collections.IList Keys ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='purgeExpired' and count(parameter)=0]"
		[Register ("purgeExpired", "()V", "GetPurgeExpiredHandler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		void PurgeExpired ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='update' and count(parameter)=1]"
		[Register ("update", "(Ljava/lang/Object;)V", "GetUpdate_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		void Update (Java.Lang.Object item);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='KeyValueDao']/method[@name='upsert' and count(parameter)=1]"
		[Register ("upsert", "(Ljava/lang/Object;)V", "GetUpsert_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IKeyValueDaoInvoker, Torvarel.Platform.Droid")]
		void Upsert (Java.Lang.Object item);
	}
}
