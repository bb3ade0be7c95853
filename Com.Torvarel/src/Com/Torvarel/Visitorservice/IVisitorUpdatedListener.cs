using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Visitorservice {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.visitorservice']/interface[@name='VisitorUpdatedListener']"
	[Register ("com/torvarel/visitorservice/VisitorUpdatedListener", "", "Com.Torvarel.Visitorservice.IVisitorUpdatedListenerInvoker")]
	public partial interface IVisitorUpdatedListener : global::Com.Torvarel.Core.Messaging.IExternalListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/interface[@name='VisitorUpdatedListener']/method[@name='onVisitorUpdated' and count(parameter)=1 and parameter[1][@type='com.torvarel.visitorservice.VisitorProfile']]"
		[Register ("onVisitorUpdated", "(Lcom/torvarel/visitorservice/VisitorProfile;)V", "GetOnVisitorUpdated_Lcom_torvarel_visitorservice_VisitorProfile_Handler:Com.Torvarel.Visitorservice.IVisitorUpdatedListenerInvoker, Torvarel.Platform.Droid")]
		void OnVisitorUpdated (global::Com.Torvarel.Visitorservice.VisitorProfile? visitorProfile);

	}

}
