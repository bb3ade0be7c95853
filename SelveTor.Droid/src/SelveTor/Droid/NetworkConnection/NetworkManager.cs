/*
 * Checks for an active internet-capable network and offers a one-shot wait for connectivity.
 * StartBroadcastReceiver registers a NetworkStatusBroadcastReceiver for connectivity-change
 * broadcasts and stores the caller's handler in a static event; each broadcast makes
 * OnNetworkStatusChanged re-check the connection, and a connected result unregisters the receiver
 * and invokes the handler. All state is static, so there is at most one receiver and one handler
 * at a time.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Library.SelveTor.Shared.Helper;
using System.Threading.Tasks;

namespace SelveTor.Droid.NetworkConnection
{
    public class NetworkManager
    {
        public static NetworkStatusBroadcastReceiver broadcastReceiver;
        public static Context context;
        static event EventHandler NetworkIsNowActiveEventHandler;

        /// <summary>
        /// True when the active network's capabilities include Wi-Fi, cellular or Ethernet
        /// transport; with no active network the capabilities are null and the result is false. The
        /// callback is registered and removed within the call.
        /// </summary>
        public static async Task<bool> CheckingNetworkConnection(Context context)
        {
            var isConnected = false;
            var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            var networkRequest = new NetworkRequest.Builder().AddCapability(NetCapability.Internet).Build();
            var networkCallback = new ConnectivityManager.NetworkCallback();
            connectivityManager.RegisterNetworkCallback(networkRequest, networkCallback);
            Network network = connectivityManager.ActiveNetwork;
            NetworkCapabilities capabilities = connectivityManager.GetNetworkCapabilities(network);
            if (capabilities != null)
            {
                isConnected = capabilities.HasTransport(TransportType.Wifi) || capabilities.HasTransport(TransportType.Cellular) || capabilities.HasTransport(TransportType.Ethernet);
            }
            else
            {
                isConnected = false;
            }
            connectivityManager.UnregisterNetworkCallback(networkCallback);
            return isConnected;
        }

        #region check-and-listen-network-availability 

        public static void StartBroadcastReceiver(EventHandler eventHandler)
        {
            // Removing any earlier receiver first means the new handler replaces the old one
            // instead of both being notified.
            StopBroadcastReceiver();
            if (broadcastReceiver == null)
            {
                NetworkIsNowActiveEventHandler = eventHandler;
                broadcastReceiver = new NetworkStatusBroadcastReceiver();
                broadcastReceiver.ConnectionStatusChanged += OnNetworkStatusChanged;
                Application.Context.RegisterReceiver(broadcastReceiver, new IntentFilter(ConnectivityManager.ConnectivityAction));
            }
        }

        private static void StopBroadcastReceiver()
        {
            if (broadcastReceiver != null)
            {
                Application.Context.UnregisterReceiver(broadcastReceiver);
                broadcastReceiver.ConnectionStatusChanged -= OnNetworkStatusChanged;
                broadcastReceiver = null;
            }
        }

        async static void OnNetworkStatusChanged(object sender, EventArgs e)
        {
            // Broadcasts that arrive while disconnected change nothing; once a check succeeds the
            // receiver is removed, so later broadcasts no longer reach the handler.
            var isConnected = await CheckingNetworkConnection(context);
            if (isConnected)
            {
                StopBroadcastReceiver();
                NetworkIsNowActiveEventHandler?.Invoke(sender, EventArgs.Empty);
            }
        }

        [BroadcastReceiver]
        public class NetworkStatusBroadcastReceiver : BroadcastReceiver
        {
            /// <summary>
            /// Forwards every broadcast without reading the intent; deciding whether the network is
            /// usable is left to the subscriber.
            /// </summary>
            public override void OnReceive(Context context, Intent intent)
            {                
                ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
            }

            public event EventHandler ConnectionStatusChanged;
        }

        #endregion
    }
}
