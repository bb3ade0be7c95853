/*
 * Supplies the platform pieces NotificationsManagerBase needs: the shared HttpClient, a helper
 * model built from the application context, and a fresh KeyChainHelper per call. Subscribing to
 * push notifications is done by broadcasting to UploadBroadcastReceiver, which starts
 * UploadNetworkService. Instance creates the object lazily on first access.
 */
using Android.App;
using Android.Content;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Notification;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.NetworkBackground;
using System.Net.Http;

namespace SelveTor.Droid.Notification
{
    public class NotificationsManager : NotificationsManagerBase
    {
        private static NotificationsManager instance;

        public override HttpClient GetHttpClient() => HttpClientHelper.Instance;
        public override HttpHelperModel GetHelperModel() => BaseHelper.CreateHttpHelperModel(Application.Context);
        public override KeyChainHelper GetKeyChainHelper() => new KeyChainHelper();

        protected override void SubscribePushNotifications() => Application.Context.SendBroadcast(new Intent(Application.Context, typeof(UploadBroadcastReceiver)));

        public static NotificationsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NotificationsManager();
                }
                return instance;
            }
        }
    }
}
