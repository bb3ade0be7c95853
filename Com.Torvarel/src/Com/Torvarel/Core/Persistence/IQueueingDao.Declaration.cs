using System;
using System.Collections.Generic;
using System.Collections;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Persistence {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.persistence']/interface[@name='QueueingDao']"
    [Register ("com/torvarel/core/persistence/QueueingDao", "", "Com.Torvarel.Core.Persistence.IQueueingDaoInvoker")]
    [JavaTypeParameters (new string [] {"K", "T"})]
    public partial interface IQueueingDao : global::Com.Torvarel.Core.Persistence.IKeyValueDao {
    }
}
