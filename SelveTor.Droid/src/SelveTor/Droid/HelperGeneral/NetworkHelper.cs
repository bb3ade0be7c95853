/*
 * Answers connectivity questions through the system ConnectivityManager and the app's
 * NetworkManager: whether the active network uses a cellular transport, whether the device is
 * online, and registration of a listener for the active network.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using SelveTor.Droid.NetworkConnection;


namespace SelveTor.Droid.HelperGeneral;

public static class NetworkHelper
{
    static readonly EventHandler NetworkIsNowActiveEventHandler;

    public static bool IsOnCellularData(Context context)
    {
        var connectivityManager = context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;

        if (connectivityManager != null)
        {
            var networkCapabilites = connectivityManager.GetNetworkCapabilities(connectivityManager.ActiveNetwork);
            // Capabilities are null when no active network is reported, and that counts as not
            // cellular.
            if (networkCapabilites == null)
            {
                return false;
            }

            return networkCapabilites.HasTransport(TransportType.Cellular);
        }
        return false;
    }

    public static async Task<bool> IsOnline(Context context)
    {
        return await NetworkManager.CheckingNetworkConnection(context);
    }

    public static void AddNetworkListenerForActiveNetwork(EventHandler NetworkIsNowActiveEventHandler)
    {
        // The receiver starts only when none exists, so a later call with a different handler
        // leaves the first registration in place.
        if (NetworkManager.broadcastReceiver == null)
            NetworkManager.StartBroadcastReceiver(NetworkIsNowActiveEventHandler);
    }
}
