/*
 * Java-registered peer that implements the network client listener and re-raises each callback as
 * a .NET event carrying the stored sender. Subscribers sit in two public handler fields, and
 * __IsEmpty reports when both are empty.
 */
using System;
using Android.Runtime;

namespace Com.Torvarel.Core.Network {
	[Register ("mono/com/torvarel/core/network/NetworkClientListenerImplementor")]
	internal sealed class INetworkClientListenerImplementor : global::Java.Lang.Object, global::Com.Torvarel.Core.Network.INetworkClientListener {
		object sender;

		public EventHandler<NetworkErrorEventArgs> OnNetworkErrorHandler;
		public EventHandler<NetworkResponseEventArgs> OnNetworkResponseHandler;

		public unsafe INetworkClientListenerImplementor (object sender)
			: base (System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java handle already exists, no new Java instance is created through the
			// no-argument constructor.
			if (Handle != System.IntPtr.Zero)
				return;

			const string __id = "()V";
			var __v = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, null);
			this.sender = sender;
		}

		public void OnNetworkError (string message)
		{
			// Copying the field first keeps a concurrent unsubscribe from nulling it between check
			// and call.
			var handler = OnNetworkErrorHandler;
			if (handler != null)
				handler (sender, new NetworkErrorEventArgs (message));
		}

		public void OnNetworkResponse (int status, string response)
		{
			var handler = OnNetworkResponseHandler;
			if (handler != null)
				handler (sender, new NetworkResponseEventArgs (status, response));
		}

		/// <summary>
		/// True only when neither event has any handler attached.
		/// </summary>
		internal static bool __IsEmpty (INetworkClientListenerImplementor value)
		{
			return value.OnNetworkErrorHandler == null && value.OnNetworkResponseHandler == null;
		}
	}
}
