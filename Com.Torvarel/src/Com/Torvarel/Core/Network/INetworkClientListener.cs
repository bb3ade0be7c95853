using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Network {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.network']/interface[@name='NetworkClientListener']"
	[Register ("com/torvarel/core/network/NetworkClientListener", "", "Com.Torvarel.Core.Network.INetworkClientListenerInvoker")]
	public partial interface INetworkClientListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.network']/interface[@name='NetworkClientListener']/method[@name='onNetworkError' and count(parameter)=1]"
		[Register ("onNetworkError", "(Ljava/lang/String;)V", "GetOnNetworkError_Ljava_lang_String_Handler:Com.Torvarel.Core.Network.INetworkClientListenerInvoker, Torvarel.Platform.Droid")]
		void OnNetworkError (string message);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.torvarel.core.network']/interface[@name='NetworkClientListener']/method[@name='onNetworkResponse' and count(parameter)=2]"
		[Register ("onNetworkResponse", "(ILjava/lang/String;)V", "GetOnNetworkResponse_I_Ljava_lang_String_Handler:Com.Torvarel.Core.Network.INetworkClientListenerInvoker, Torvarel.Platform.Droid")]
		void OnNetworkResponse (int status, string response);
	}

	public partial class NetworkErrorEventArgs : global::System.EventArgs {
		public NetworkErrorEventArgs (string message)
		{
			this.message = message;
		}

		string message;
		public string Message {
			get { return message; }
		}
	}

	public partial class NetworkResponseEventArgs : global::System.EventArgs {
		public NetworkResponseEventArgs (int status, string response)
		{
			this.status = status;
			this.response = response;
		}

		int status;
		public int Status {
			get { return status; }
		}

		string response;
		public string Response {
			get { return response; }
		}
	}
}
