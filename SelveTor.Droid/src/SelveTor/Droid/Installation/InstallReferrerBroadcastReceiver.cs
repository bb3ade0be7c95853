using Android.App;
using Android.Content;
using Library.SelveTor.Shared.Helper;
using Microsoft.AppCenter.Analytics;
using System;
using System.Net.Http;

namespace SelveTor.Droid.Installation
{
    [BroadcastReceiver(Exported = true, Enabled = true)]
    [IntentFilter(new[] { "com.android.vending.INSTALL_REFERRER" })]
    public class InstallReferrerBroadcastReceiver : BroadcastReceiver
    {
        // Runs when the store broadcasts the install referrer; any exception is reported to
        // Analytics instead of being rethrown.
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                const string eventId = "YOUR_ADOBE_EVENT_ID";

                var referrer = intent?.Extras?.GetString("referrer");

                if (!string.IsNullOrWhiteSpace(referrer))
                {
                    // The referrer is a bare query string, so it is unescaped and attached to a
                    // dummy URI to be parsed as name/value pairs.
                    var parameters = System.Web.HttpUtility.ParseQueryString(new Uri("http://localhost/query?" + Uri.UnescapeDataString(referrer)).Query);

                    var utmContent = parameters?.Get("utm_content");
                    if (!string.IsNullOrWhiteSpace(utmContent))
                    {
                        // The utm_content value is appended unencoded as a_ugid; the URL is only
                        // stored here for later use.
                        var url = "https://c00.adobe.com/v3/" + eventId + "/end?a_ugid=" + utmContent;
                        PreferencesHelper.SetInstallReferrer(context, url);
                    }
                    else
                    {
                        Analytics.TrackEvent("Ado Ins Ref without referrer");
                    }
                }
                else
                {
                    Analytics.TrackEvent("Ado Ins Ref without referrer");
                }
            }
            catch (Exception ex)
            {
                Analytics.TrackEvent("Ado Ins Ref " + ex.Message);
            }
        }
    }
}
