using Android.App;
using Android.Content.PM;
using Android.Views;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The goods that may not be sent, or only in some ways. The caller names the title, the
    /// footer and, when leaving should warn, the journey (extras "tv_title", "footer_type_id",
    /// "web_navigate_away_jpurney_type").
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ProhibitedActivity : WebViewBaseActivity
    {
        protected override string SetWebViewUrl()
        {
            return UrlStringResource.send_an_item_restrictions_prohibited_goods;
        }
    }
}
