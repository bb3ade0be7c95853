using Android.App;
using Android.Content;
using AndroidX.Core.App;
using AndroidX.Preference;
using Firebase.Messaging;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.NetworkBackground;

namespace SelveTor.Droid.Notification
{
    /// <summary>
    /// Receives the push messages and the device's messaging token. A new token is kept for the
    /// device's registration, which the upload service sends. A message's data is the reference
    /// number of a tracked item; it shows as a notification whose tap opens the item's tracking.
    /// </summary>
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class SelveTorFirebaseMessagingService : FirebaseMessagingService
    {
        /// <summary>
        /// The key of the message's data, and of the extra that hands it to the tracking screen.
        /// </summary>
        public const string KeyData = "data";

        private const string ChannelId = "tracked_items";

        public override void OnNewToken(string token)
        {
            PreferenceManager.GetDefaultSharedPreferences(this).Edit().PutString("NewFirebaseMessagingToken", token).Apply();
            StartService(new Intent(this, typeof(UploadNetworkService)));
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            if (message?.Data == null || !message.Data.TryGetValue(KeyData, out var data) || string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            var intent = new Intent(this, typeof(TrackAnItemActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.PutExtra(KeyData, data);
            var pendingIntent = PendingIntent.GetActivity(this, data.GetHashCode(), intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(new NotificationChannel(ChannelId, StringResource.track_an_item, NotificationImportance.Default));

            var remoteNotification = message.GetNotification();
            var notification = new NotificationCompat.Builder(this, ChannelId)
                .SetSmallIcon(Resource.Drawable.notification_image)
                .SetContentTitle(remoteNotification?.Title ?? StringResource.track_an_item)
                .SetContentText(remoteNotification?.Body ?? data)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .Build();
            notificationManager.Notify(data.GetHashCode(), notification);
        }
    }
}
