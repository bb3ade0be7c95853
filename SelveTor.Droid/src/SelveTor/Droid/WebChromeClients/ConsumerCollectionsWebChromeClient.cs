/*
 * Web chrome client for consumer collections that only passes the activity to its base.
 */
using Android.App;
using SelveTor.Droid.Base;

namespace SelveTor.Droid.WebChromeClients
{
    public class ConsumerCollectionsWebChromeClient : WebChromeClientBase
    {
        public ConsumerCollectionsWebChromeClient(Activity activity) : base(activity)
        {
        }
    }
}
