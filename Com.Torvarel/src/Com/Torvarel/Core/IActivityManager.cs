using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='ActivityManager']"
	[Register ("com/torvarel/core/ActivityManager", "", "Com.Torvarel.Core.IActivityManagerInvoker")]
	public partial interface IActivityManager : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='ActivityManager']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler:Com.Torvarel.Core.IActivityManagerInvoker, Torvarel.Platform.Droid")]
		void Clear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='ActivityManager']/method[@name='subscribe' and count(parameter)=1]"
		[Register ("subscribe", "(Lcom/torvarel/core/ActivityManager$ActivityLifecycleListener;)V", "GetSubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_Handler:Com.Torvarel.Core.IActivityManagerInvoker, Torvarel.Platform.Droid")]
		void Subscribe (global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener listener);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core']/interface[@name='ActivityManager']/method[@name='unsubscribe' and count(parameter)=1]"
		[Register ("unsubscribe", "(Lcom/torvarel/core/ActivityManager$ActivityLifecycleListener;)V", "GetUnsubscribe_Lcom_torvarel_core_ActivityManager_ActivityLifecycleListener_Handler:Com.Torvarel.Core.IActivityManagerInvoker, Torvarel.Platform.Droid")]
		void Unsubscribe (global::Com.Torvarel.Core.IActivityManager.IActivityLifecycleListener listener);

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core']/interface[@name='ActivityManager.ActivityLifecycleListener']"
		[Register ("com/torvarel/core/ActivityManager$ActivityLifecycleListener", "", "Com.Torvarel.Core.IActivityManagerActivityLifecycleListenerInvoker")]
		public partial interface IActivityLifecycleListener : IJavaObject, IJavaPeerable {
		}
	}
}
