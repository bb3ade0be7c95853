using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Collector']"
	[Register ("com/torvarel/core/Collector", "", "Com.Torvarel.Core.ICollectorInvoker")]
	public partial interface ICollector : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='Collector']/method[@name='collect' and count(parameter)=1]"
		[Register ("collect", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "GetCollect_Lkotlin_coroutines_Continuation_Handler:Com.Torvarel.Core.ICollectorInvoker, Torvarel.Platform.Droid")]
		Java.Lang.Object Collect (global::Kotlin.Coroutines.IContinuation p0);
	}
}
