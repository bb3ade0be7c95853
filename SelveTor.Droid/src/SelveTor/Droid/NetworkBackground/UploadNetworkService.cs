using Android.Content;
using Android.OS;
using Android.Views;

namespace SelveTor.Droid.NetworkBackground
{
    /// <summary>
    /// Sends what waits to be sent for push notifications: the device's registration when its
    /// token changed, and the queued tracking subscriptions. When the network was missing, the
    /// service is started again once it is back.
    /// </summary>
    [Service(Enabled = true, Exported = false)]
    public class UploadNetworkService : Service
    {
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            new FirebaseRegistrationNetwork(this).DoesAppNeedToRefreshToken();
            new FirebaseTrackingNetwork(this, NetworkIsNowActive).RefreshUploadList();

            StopSelf();
            return StartCommandResult.NotSticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        private void NetworkIsNowActive(object sender, EventArgs e)
        {
            StartService(new Intent(this, typeof(UploadNetworkService)));
        }
    }
}
