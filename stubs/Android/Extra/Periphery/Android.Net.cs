// Stand-in for the Android platform (Mono.Android): Android.Net connectivity. It follows the device's network, which
// whoever plays the device sets through ConnectivityManager.DeviceNetworkTransport: connected by Wi-Fi unless told
// otherwise.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Android.Net
{
	public enum NetCapability
	{
		Mms = 0,
		NotMetered = 11,
		Internet = 12,
		NotRestricted = 13,
		Trusted = 14,
		NotVpn = 15,
		Validated = 16,
	}

	public enum TransportType
	{
		Cellular = 0,
		Wifi = 1,
		Bluetooth = 2,
		Ethernet = 3,
		Vpn = 4,
	}

	/// <summary>A network the device is connected to.</summary>
	[Register ("android/net/Network", DoNotGenerateAcw = true)]
	public partial class Network : Java.Lang.Object
	{
		internal Network (int netId, TransportType transport)
		{
			NetId = netId;
			Transport = transport;
		}

		internal int NetId { get; }

		internal TransportType Transport { get; }

		public override bool Equals (object obj) => obj is Network other && other.NetId == NetId;

		public override int GetHashCode () => NetId;

		public override string ToString () => NetId.ToString ();
	}

	[Register ("android/net/NetworkCapabilities", DoNotGenerateAcw = true)]
	public sealed partial class NetworkCapabilities : Java.Lang.Object
	{
		readonly HashSet<TransportType> transports;
		readonly HashSet<NetCapability> capabilities;

		internal NetworkCapabilities (IEnumerable<TransportType> transports, IEnumerable<NetCapability> capabilities)
		{
			this.transports = new HashSet<TransportType> (transports);
			this.capabilities = new HashSet<NetCapability> (capabilities);
		}

		public bool HasTransport (TransportType transportType) => transports.Contains (transportType);

		public bool HasCapability (NetCapability capability) => capabilities.Contains (capability);

		internal bool Satisfies (NetworkRequest request)
			=> request.Capabilities.All (capabilities.Contains) && (request.Transports.Count == 0 || request.Transports.Any (transports.Contains));
	}

	/// <summary>What a network must offer to be of interest.</summary>
	[Register ("android/net/NetworkRequest", DoNotGenerateAcw = true)]
	public partial class NetworkRequest : Java.Lang.Object
	{
		NetworkRequest (IEnumerable<NetCapability> capabilities, IEnumerable<TransportType> transports)
		{
			Capabilities = new HashSet<NetCapability> (capabilities);
			Transports = new HashSet<TransportType> (transports);
		}

		internal HashSet<NetCapability> Capabilities { get; }

		internal HashSet<TransportType> Transports { get; }

		[Register ("android/net/NetworkRequest$Builder", DoNotGenerateAcw = true)]
		public partial class Builder : Java.Lang.Object
		{
			// A new request asks for internet, not-restricted, trusted and not-VPN networks, as on a device.
			readonly HashSet<NetCapability> capabilities = new HashSet<NetCapability> { NetCapability.Internet, NetCapability.NotRestricted, NetCapability.Trusted, NetCapability.NotVpn };
			readonly HashSet<TransportType> transports = new HashSet<TransportType> ();

			public Builder ()
			{
			}

			public Builder AddCapability (NetCapability capability)
			{
				capabilities.Add (capability);
				return this;
			}

			public Builder RemoveCapability (NetCapability capability)
			{
				capabilities.Remove (capability);
				return this;
			}

			public Builder AddTransportType (TransportType transportType)
			{
				transports.Add (transportType);
				return this;
			}

			public NetworkRequest Build () => new NetworkRequest (capabilities, transports);
		}
	}

	/// <summary>
	/// Answers about the device's network. The device is connected while DeviceNetworkTransport is set; changing it
	/// tells the registered callbacks, and the app's connectivity receivers, of the change.
	/// </summary>
	[Register ("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
	public partial class ConnectivityManager : Java.Lang.Object
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		static readonly object gate = new object ();
		static readonly List<(NetworkRequest Request, NetworkCallback Callback)> callbacks = new List<(NetworkRequest, NetworkCallback)> ();
		static TransportType? deviceNetworkTransport = TransportType.Wifi;
		static Network activeNetwork = new Network (100, TransportType.Wifi);
		static int nextNetId = 101;

		internal ConnectivityManager ()
		{
		}

		protected ConnectivityManager (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The device's setting: the transport its network uses, or null when it has no network. Each change brings up a
		/// new network (or none), calls OnLost/OnAvailable on the registered callbacks and sends ConnectivityAction.
		/// </summary>
		public static TransportType? DeviceNetworkTransport {
			get {
				lock (gate)
					return deviceNetworkTransport;
			}
			set {
				Network lost, available;
				List<(NetworkRequest Request, NetworkCallback Callback)> listeners;
				lock (gate) {
					if (deviceNetworkTransport == value)
						return;
					deviceNetworkTransport = value;
					lost = activeNetwork;
					activeNetwork = available = value == null ? null : new Network (nextNetId++, value.Value);
					listeners = callbacks.ToList ();
				}
				foreach (var (request, callback) in listeners) {
					if (lost != null && CapabilitiesOf (lost).Satisfies (request))
						callback.OnLost (lost);
					if (available != null && CapabilitiesOf (available).Satisfies (request)) {
						callback.OnAvailable (available);
						callback.OnCapabilitiesChanged (available, CapabilitiesOf (available));
					}
				}
				Android.Content.BroadcastReceiver.Send (null, new Android.Content.Intent (ConnectivityAction));
			}
		}

		/// <summary>Context.GetSystemService(ConnectivityService) answers with a ConnectivityManager.</summary>
		[ModuleInitializer]
		internal static void RegisterService ()
			=> Android.Content.Context.SystemServiceFactories [Android.Content.Context.ConnectivityService] = context => new ConnectivityManager ();

		static NetworkCapabilities CapabilitiesOf (Network network)
			=> new NetworkCapabilities (new [] { network.Transport }, new [] { NetCapability.Internet, NetCapability.Validated, NetCapability.NotRestricted, NetCapability.Trusted, NetCapability.NotVpn, NetCapability.NotMetered });

		public Network ActiveNetwork {
			get {
				lock (gate)
					return activeNetwork;
			}
		}

		/// <summary>The network's capabilities while it is the device's network, else null.</summary>
		public NetworkCapabilities GetNetworkCapabilities (Network network)
		{
			lock (gate) {
				if (network == null || !network.Equals (activeNetwork))
					return null;
			}
			return CapabilitiesOf (network);
		}

		/// <summary>Registers the callback; it hears at once of a current network that satisfies the request.</summary>
		public void RegisterNetworkCallback (NetworkRequest request, NetworkCallback networkCallback)
		{
			if (request == null)
				throw new ArgumentNullException (nameof (request));
			if (networkCallback == null)
				throw new ArgumentNullException (nameof (networkCallback));
			Network current;
			lock (gate) {
				if (callbacks.Any (c => c.Callback == networkCallback))
					throw new Java.Lang.IllegalArgumentException ("NetworkCallback was already registered");
				callbacks.Add ((request, networkCallback));
				current = activeNetwork;
			}
			if (current != null && CapabilitiesOf (current).Satisfies (request)) {
				networkCallback.OnAvailable (current);
				networkCallback.OnCapabilitiesChanged (current, CapabilitiesOf (current));
			}
		}

		public void UnregisterNetworkCallback (NetworkCallback networkCallback)
		{
			if (networkCallback == null)
				throw new ArgumentNullException (nameof (networkCallback));
			lock (gate) {
				int index = callbacks.FindIndex (c => c.Callback == networkCallback);
				if (index < 0)
					throw new Java.Lang.IllegalArgumentException ("NetworkCallback was not registered");
				callbacks.RemoveAt (index);
			}
		}

		[Register ("android/net/ConnectivityManager$NetworkCallback", DoNotGenerateAcw = true)]
		public partial class NetworkCallback : Java.Lang.Object
		{
			public NetworkCallback ()
			{
			}

			protected NetworkCallback (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			public virtual void OnAvailable (Network network)
			{
			}

			public virtual void OnLost (Network network)
			{
			}

			public virtual void OnCapabilitiesChanged (Network network, NetworkCapabilities networkCapabilities)
			{
			}
		}
	}
}
