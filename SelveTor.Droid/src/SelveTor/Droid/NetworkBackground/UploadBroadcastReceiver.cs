/*
 * Receives any broadcast sent to it, such as the one from NotificationsManager, and starts
 * UploadNetworkService; an exception from starting the service is swallowed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Library.SelveTor.Portable.Utils;

namespace SelveTor.Droid.NetworkBackground
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class UploadBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                context.StartService(new Intent(context, typeof(UploadNetworkService)));
            }
            catch (Exception)
            {
            }
        }
    }
}
