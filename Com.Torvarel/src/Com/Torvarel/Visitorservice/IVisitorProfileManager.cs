using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Visitorservice {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.visitorservice']/interface[@name='VisitorProfileManager']"
	[Register ("com/torvarel/visitorservice/VisitorProfileManager", "", "Com.Torvarel.Visitorservice.IVisitorProfileManagerInvoker")]
	public partial interface IVisitorProfileManager : IJavaObject, IJavaPeerable {

		/// <summary>
		/// Read-only, since Java exposes only a getter.
		/// </summary>
		global::Com.Torvarel.Visitorservice.VisitorProfile VisitorProfile {
			// The handler string names a method in the invoker in the Torvarel.Platform.Droid
			// assembly. Renaming that method or the assembly breaks the binding to
			// getVisitorProfile.
			[Register ("getVisitorProfile", "()Lcom/torvarel/visitorservice/VisitorProfile;", "GetGetVisitorProfileHandler:Com.Torvarel.Visitorservice.IVisitorProfileManagerInvoker, Torvarel.Platform.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.visitorservice']/interface[@name='VisitorProfileManager']/method[@name='requestVisitorProfile' and count(parameter)=0]"
		[Register ("requestVisitorProfile", "()V", "GetRequestVisitorProfileHandler:Com.Torvarel.Visitorservice.IVisitorProfileManagerInvoker, Torvarel.Platform.Droid")]
		void RequestVisitorProfile ();
	}
}
