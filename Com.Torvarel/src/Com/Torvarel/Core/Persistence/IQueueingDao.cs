using Android.Runtime;

namespace Com.Torvarel.Core.Persistence {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']"
	public partial interface IQueueingDao : global::Com.Torvarel.Core.Persistence.IKeyValueDao {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']/method[@name='dequeue' and count(parameter)=0]"
		[Register ("dequeue", "()Ljava/lang/Object;", "GetDequeueHandler:Com.Torvarel.Core.Persistence.IQueueingDaoInvoker, Torvarel.Platform.Droid")]
		Java.Lang.Object? Dequeue ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']/method[@name='dequeue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("dequeue", "(I)Ljava/util/List;", "GetDequeue_IHandler:Com.Torvarel.Core.Persistence.IQueueingDaoInvoker, Torvarel.Platform.Droid")]
		global::System.Collections.IList? Dequeue (int count);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']/method[@name='enqueue' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("enqueue", "(Ljava/util/List;)V", "GetEnqueue_Ljava_util_List_Handler:Com.Torvarel.Core.Persistence.IQueueingDaoInvoker, Torvarel.Platform.Droid")]
		void Enqueue (global::System.Collections.IList items);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']/method[@name='enqueue' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("enqueue", "(Ljava/lang/Object;)V", "GetEnqueue_Ljava_lang_Object_Handler:Com.Torvarel.Core.Persistence.IQueueingDaoInvoker, Torvarel.Platform.Droid")]
		void Enqueue (Java.Lang.Object item);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']/method[@name='resize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("resize", "(I)V", "GetResize_IHandler:Com.Torvarel.Core.Persistence.IQueueingDaoInvoker, Torvarel.Platform.Droid")]
		void Resize (int size);

	}
}
